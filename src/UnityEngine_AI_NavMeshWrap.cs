/*
 * Exposes Unity's static NavMesh API to Lua through the LuaInterface binding layer. Register
 * builds tables of method and field callbacks and passes them to LuaScriptMgr.RegisterLib under
 * the Lua name "UnityEngine.AI.NavMesh". Each callback reads its arguments from the Lua stack and
 * converts them to .NET types. It then calls the matching NavMesh member, pushes the results and
 * returns how many values it pushed. Overloads are chosen by argument count and, where counts are
 * equal, by CheckTypes probes tried in order. Out parameters come back to Lua as extra return
 * values, and unmatched calls raise a Lua error.
 */
using System;
using LuaInterface;

public class UnityEngine_AI_NavMeshWrap
{
	/// <summary>
	/// The strings in these arrays are the names Lua code uses. Each is bound to the callback
	/// beside it, so renaming a string changes the Lua-side API without touching the C# method.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Raycast", Raycast),
			new LuaMethod("CalculatePath", CalculatePath),
			new LuaMethod("FindClosestEdge", FindClosestEdge),
			new LuaMethod("SamplePosition", SamplePosition),
			new LuaMethod("SetAreaCost", SetAreaCost),
			new LuaMethod("GetAreaCost", GetAreaCost),
			new LuaMethod("GetAreaFromName", GetAreaFromName),
			new LuaMethod("CalculateTriangulation", CalculateTriangulation),
			new LuaMethod("AddNavMeshData", AddNavMeshData),
			new LuaMethod("RemoveNavMeshData", RemoveNavMeshData),
			new LuaMethod("AddLink", AddLink),
			new LuaMethod("RemoveLink", RemoveLink),
			new LuaMethod("CreateSettings", CreateSettings),
			new LuaMethod("RemoveSettings", RemoveSettings),
			new LuaMethod("GetSettingsByID", GetSettingsByID),
			new LuaMethod("GetSettingsCount", GetSettingsCount),
			new LuaMethod("GetSettingsByIndex", GetSettingsByIndex),
			new LuaMethod("GetSettingsNameFromID", GetSettingsNameFromID),
			new LuaMethod("New", _CreateUnityEngine_AI_NavMesh),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter; AllAreas has a null setter, so Lua can read it
		// but not assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("onPreUpdate", get_onPreUpdate, set_onPreUpdate),
			new LuaField("AllAreas", get_AllAreas, null),
			new LuaField("avoidancePredictionTime", get_avoidancePredictionTime, set_avoidancePredictionTime),
			new LuaField("pathfindingIterationsPerFrame", get_pathfindingIterationsPerFrame, set_pathfindingIterationsPerFrame),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.AI.NavMesh", typeof(UnityEngine.AI.NavMesh), methods, fields, (System.Type)null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_AI_NavMesh(IntPtr L)
	{
		// NavMesh has no instances to create, so "New" exists only to give Lua a clear error
		// message instead of a missing-member failure.
		LuaDLL.luaL_error(L, "UnityEngine.AI.NavMesh class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes one value, the cached Type object below, so Lua code can pass the NavMesh type
		// wherever a System.Type is expected.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Cached once so GetClassType does not evaluate typeof on every call.
	/// </summary>
	static System.Type classType = typeof(UnityEngine.AI.NavMesh);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onPreUpdate(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AI.NavMesh.onPreUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllAreas(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AI.NavMesh.AllAreas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_avoidancePredictionTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AI.NavMesh.avoidancePredictionTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pathfindingIterationsPerFrame(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.AI.NavMesh.pathfindingIterationsPerFrame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onPreUpdate(IntPtr L)
	{
		// Setters read the assigned value from stack index 3, the slot this binding's field
		// setters use; the type there decides which branch runs.
		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types == LuaTypes.LUA_TFUNCTION)
		{
			// A Lua function is wrapped in a C# closure that calls it with no arguments on each
			// pre-update. The closure holds the LuaFunction reference for as long as the delegate
			// stays assigned.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			UnityEngine.AI.NavMesh.onPreUpdate = () =>
			{
				func.Call();
			};
		}
		else
		{
			// Any other value must already be a .NET OnNavMeshPreUpdate delegate object, fetched
			// with a type check.
			UnityEngine.AI.NavMesh.OnNavMeshPreUpdate arg0 = (UnityEngine.AI.NavMesh.OnNavMeshPreUpdate)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.AI.NavMesh.OnNavMeshPreUpdate));
			// Plain assignment replaces whatever handler was set before rather than adding to it.
			UnityEngine.AI.NavMesh.onPreUpdate = arg0;
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_avoidancePredictionTime(IntPtr L)
	{
		// The Lua number is narrowed to Single, so values beyond float precision are rounded.
		UnityEngine.AI.NavMesh.avoidancePredictionTime = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pathfindingIterationsPerFrame(IntPtr L)
	{
		// The cast truncates toward zero, so assigning 2.7 from Lua stores 2.
		UnityEngine.AI.NavMesh.pathfindingIterationsPerFrame = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Raycast(IntPtr L)
	{
		// Overloads are picked from the number of arguments on the stack.
		int count = LuaDLL.lua_gettop(L);

		// The filter overload is probed first. The null entry skips type checking for slot 3,
		// which stands for the out NavMeshHit, so Lua callers must still pass a placeholder such
		// as nil to make the count 4.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable), null, typeof(UnityEngine.AI.NavMeshQueryFilter)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.AI.NavMeshHit arg2 = default(UnityEngine.AI.NavMeshHit);
			UnityEngine.AI.NavMeshQueryFilter arg3 = (UnityEngine.AI.NavMeshQueryFilter)LuaScriptMgr.GetLuaObject(L, 4);
			System.Boolean o = UnityEngine.AI.NavMesh.Raycast(arg0, arg1, out arg2, arg3);
			LuaScriptMgr.Push(L, o);
			// The hit struct is pushed after the bool, so Lua receives two results, for example
			// local ok, hit = NavMesh.Raycast(a, b, nil, mask).
			LuaScriptMgr.PushValue(L, arg2);
			return 2;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable), null, typeof(Int32)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.AI.NavMeshHit arg2 = default(UnityEngine.AI.NavMeshHit);
			// A number in slot 4 is treated as an area mask and truncated to Int32, so 5.9 becomes
			// 5.
			Int32 arg3 = (Int32)LuaDLL.lua_tonumber(L, 4);
			System.Boolean o = UnityEngine.AI.NavMesh.Raycast(arg0, arg1, out arg2, arg3);
			LuaScriptMgr.Push(L, o);
			LuaScriptMgr.PushValue(L, arg2);
			return 2;
		}

		// Reached when there are not 4 arguments or slot 4 is neither a filter nor a number.
		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AI.NavMesh.Raycast");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalculatePath(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Unlike Raycast, every slot here is real input. Slot 4 is a NavMeshPath that Unity fills
		// in place, so only the bool is returned and Lua reads the route from the same path object
		// it passed.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable), typeof(UnityEngine.AI.NavMeshQueryFilter), typeof(UnityEngine.AI.NavMeshPath)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.AI.NavMeshQueryFilter arg2 = (UnityEngine.AI.NavMeshQueryFilter)LuaScriptMgr.GetLuaObject(L, 3);
			UnityEngine.AI.NavMeshPath arg3 = (UnityEngine.AI.NavMeshPath)LuaScriptMgr.GetLuaObject(L, 4);
			System.Boolean o = UnityEngine.AI.NavMesh.CalculatePath(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable), typeof(Int32), typeof(UnityEngine.AI.NavMeshPath)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			// Same Int32 truncation of the area mask as in Raycast.
			Int32 arg2 = (Int32)LuaDLL.lua_tonumber(L, 3);
			UnityEngine.AI.NavMeshPath arg3 = (UnityEngine.AI.NavMeshPath)LuaScriptMgr.GetLuaObject(L, 4);
			System.Boolean o = UnityEngine.AI.NavMesh.CalculatePath(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AI.NavMesh.CalculatePath");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindClosestEdge(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The same placeholder rule applies: slot 2 stands for the out hit and is not
		// type-checked, so callers pass three values.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), null, typeof(UnityEngine.AI.NavMeshQueryFilter)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.AI.NavMeshHit arg1 = default(UnityEngine.AI.NavMeshHit);
			UnityEngine.AI.NavMeshQueryFilter arg2 = (UnityEngine.AI.NavMeshQueryFilter)LuaScriptMgr.GetLuaObject(L, 3);
			System.Boolean o = UnityEngine.AI.NavMesh.FindClosestEdge(arg0, out arg1, arg2);
			LuaScriptMgr.Push(L, o);
			// As in Raycast, the bool comes first and the edge hit second.
			LuaScriptMgr.PushValue(L, arg1);
			return 2;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), null, typeof(Int32)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.AI.NavMeshHit arg1 = default(UnityEngine.AI.NavMeshHit);
			Int32 arg2 = (Int32)LuaDLL.lua_tonumber(L, 3);
			System.Boolean o = UnityEngine.AI.NavMesh.FindClosestEdge(arg0, out arg1, arg2);
			LuaScriptMgr.Push(L, o);
			LuaScriptMgr.PushValue(L, arg1);
			return 2;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AI.NavMesh.FindClosestEdge");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SamplePosition(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Slot 2 is the out-hit placeholder and slot 3 is the search distance as a Single; slot 4
		// selects the filter or area-mask overload.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), null, typeof(Single), typeof(UnityEngine.AI.NavMeshQueryFilter)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.AI.NavMeshHit arg1 = default(UnityEngine.AI.NavMeshHit);
			// The distance is narrowed from the Lua number to float before the query.
			float arg2 = (float)LuaDLL.lua_tonumber(L, 3);
			UnityEngine.AI.NavMeshQueryFilter arg3 = (UnityEngine.AI.NavMeshQueryFilter)LuaScriptMgr.GetLuaObject(L, 4);
			System.Boolean o = UnityEngine.AI.NavMesh.SamplePosition(arg0, out arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			LuaScriptMgr.PushValue(L, arg1);
			return 2;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), null, typeof(Single), typeof(Int32)))
		{
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			UnityEngine.AI.NavMeshHit arg1 = default(UnityEngine.AI.NavMeshHit);
			float arg2 = (float)LuaDLL.lua_tonumber(L, 3);
			Int32 arg3 = (Int32)LuaDLL.lua_tonumber(L, 4);
			System.Boolean o = UnityEngine.AI.NavMesh.SamplePosition(arg0, out arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			LuaScriptMgr.PushValue(L, arg1);
			return 2;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AI.NavMesh.SamplePosition");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAreaCost(IntPtr L)
	{
		// CheckArgsCount raises a Lua error unless exactly two arguments are present, so no
		// overload dispatch is needed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The area index is truncated to Int32 and the cost narrowed to Single.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Single arg1 = (System.Single)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.AI.NavMesh.SetAreaCost(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAreaCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		System.Single o = UnityEngine.AI.NavMesh.GetAreaCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAreaFromName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The area name is read as a Lua string; the integer result can be fed back into
		// GetAreaCost or SetAreaCost.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 o = UnityEngine.AI.NavMesh.GetAreaFromName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalculateTriangulation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.AI.NavMeshTriangulation o = UnityEngine.AI.NavMesh.CalculateTriangulation();
		// The triangulation is a struct, so it goes through PushValue rather than Push.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddNavMeshData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Dispatch here uses the count alone with no CheckTypes probe, so a wrong type in slot 1
		// fails inside GetUnityObject rather than in the final error branch.
		if (count == 1)
		{
			UnityEngine.AI.NavMeshData arg0 = (UnityEngine.AI.NavMeshData)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.AI.NavMeshData));
			UnityEngine.AI.NavMeshDataInstance o = UnityEngine.AI.NavMesh.AddNavMeshData(arg0);
			// The returned instance is the handle Lua must keep and later pass to
			// RemoveNavMeshData.
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.AI.NavMeshData arg0 = (UnityEngine.AI.NavMeshData)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.AI.NavMeshData));
			// The three-argument form places the data at the given position and rotation read from
			// Lua tables.
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			UnityEngine.AI.NavMeshDataInstance o = UnityEngine.AI.NavMesh.AddNavMeshData(arg0, arg1, arg2);
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AI.NavMesh.AddNavMeshData");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveNavMeshData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Expects the instance value returned by AddNavMeshData, fetched as a .NET object with a
		// type check.
		UnityEngine.AI.NavMeshDataInstance arg0 = (UnityEngine.AI.NavMeshDataInstance)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.AI.NavMeshDataInstance));
		UnityEngine.AI.NavMesh.RemoveNavMeshData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLink(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Same count-only dispatch as AddNavMeshData; the link data must already be a .NET
		// NavMeshLinkData object, not a Lua table.
		if (count == 1)
		{
			UnityEngine.AI.NavMeshLinkData arg0 = (UnityEngine.AI.NavMeshLinkData)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.AI.NavMeshLinkData));
			UnityEngine.AI.NavMeshLinkInstance o = UnityEngine.AI.NavMesh.AddLink(arg0);
			// Lua keeps this instance to pass to RemoveLink later.
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UnityEngine.AI.NavMeshLinkData arg0 = (UnityEngine.AI.NavMeshLinkData)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.AI.NavMeshLinkData));
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Quaternion arg2 = LuaScriptMgr.GetQuaternion(L, 3);
			UnityEngine.AI.NavMeshLinkInstance o = UnityEngine.AI.NavMesh.AddLink(arg0, arg1, arg2);
			LuaScriptMgr.PushValue(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.AI.NavMesh.AddLink");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveLink(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes the NavMeshLinkInstance that AddLink returned.
		UnityEngine.AI.NavMeshLinkInstance arg0 = (UnityEngine.AI.NavMeshLinkInstance)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.AI.NavMeshLinkInstance));
		UnityEngine.AI.NavMesh.RemoveLink(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateSettings(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The new settings struct is pushed by value; its agent type ID is what RemoveSettings,
		// GetSettingsByID and GetSettingsNameFromID take.
		UnityEngine.AI.NavMeshBuildSettings o = UnityEngine.AI.NavMesh.CreateSettings();
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveSettings(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument is an agent type ID, truncated to Int32 from the Lua number.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.AI.NavMesh.RemoveSettings(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSettingsByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.AI.NavMeshBuildSettings o = UnityEngine.AI.NavMesh.GetSettingsByID(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSettingsCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The count pairs with GetSettingsByIndex, so Lua can loop over the index range to list
		// every settings entry.
		System.Int32 o = UnityEngine.AI.NavMesh.GetSettingsCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSettingsByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes a position in the settings list, not an agent type ID as GetSettingsByID does;
		// fractional input is truncated.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.AI.NavMeshBuildSettings o = UnityEngine.AI.NavMesh.GetSettingsByIndex(arg0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSettingsNameFromID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// Returns the name string for an agent type ID, pushed as one Lua value.
		System.String o = UnityEngine.AI.NavMesh.GetSettingsNameFromID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
