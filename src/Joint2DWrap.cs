/// <summary>
/// Exposes UnityEngine.Joint2D to Lua. Register builds a table of callable methods and a table of
/// property accessors, then hands both to LuaScriptMgr.RegisterLib under the name
/// UnityEngine.Joint2D. Each callback follows the Lua C-function convention: it reads its arguments
/// from the Lua stack L and returns how many results it pushed. Property getters and setters take
/// the Joint2D from stack slot 1 and raise a Lua error when it is null. Methods first check the
/// argument count and then fetch self with GetUnityObjectSelf. The only shared state is the static
/// classType field that GetClassType pushes.
/// </summary>
public class Joint2DWrap
{
	public static void Register(System.IntPtr L)
	{
		// Each name becomes a Lua-callable entry. New maps to _CreateJoint2D, and __eq routes
		// Lua's == on wrapped objects to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetReactionForce", GetReactionForce),
			new LuaMethod("GetReactionTorque", GetReactionTorque),
			new LuaMethod("New", _CreateJoint2D),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null setter makes a field read-only from Lua, as with reactionForce and
		// reactionTorque; the other four fields have both a getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("connectedBody", get_connectedBody, set_connectedBody),
			new LuaField("enableCollision", get_enableCollision, set_enableCollision),
			new LuaField("breakForce", get_breakForce, set_breakForce),
			new LuaField("breakTorque", get_breakTorque, set_breakTorque),
			new LuaField("reactionForce", get_reactionForce, null),
			new LuaField("reactionTorque", get_reactionTorque, null),
		};

		// Behaviour is passed as the base type alongside the method and field tables.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Joint2D", typeof(UnityEngine.Joint2D), regs, fields, typeof(UnityEngine.Behaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateJoint2D(System.IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which on entry equals the number
		// of arguments passed to New.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs a joint; for example, Joint2D.New(x) has count
		// 1 and falls through to the error.
		if (count == 0)
		{
			UnityEngine.Joint2D obj = new UnityEngine.Joint2D();
			LuaScriptMgr.Push(L, obj);
			// Returning 1 tells Lua that one result, the new object, sits on top of the stack.
			return 1;
		}

		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Joint2D.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// classType is a static field initialised once with typeof(Joint2D), so every call pushes
		// the same Type instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static System.Type classType = typeof(UnityEngine.Joint2D);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_connectedBody(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed. A null result passes the cast unchanged and is
		// then handled by the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			// A table in slot 1 gets the unknown-member message; any other Lua type gets the
			// nil-index message.
			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name connectedBody");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index connectedBody on a nil value");
		}

		LuaScriptMgr.Push(L, obj.connectedBody);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableCollision(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name enableCollision");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index enableCollision on a nil value");
		}

		LuaScriptMgr.Push(L, obj.enableCollision);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_breakForce(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name breakForce");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index breakForce on a nil value");
		}

		LuaScriptMgr.Push(L, obj.breakForce);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_breakTorque(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name breakTorque");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index breakTorque on a nil value");
		}

		LuaScriptMgr.Push(L, obj.breakTorque);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_reactionForce(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name reactionForce");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index reactionForce on a nil value");
		}

		// Register gives reactionForce no setter, so Lua can only read it through this getter.
		LuaScriptMgr.Push(L, obj.reactionForce);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_reactionTorque(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name reactionTorque");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index reactionTorque on a nil value");
		}

		LuaScriptMgr.Push(L, obj.reactionTorque);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_connectedBody(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name connectedBody");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index connectedBody on a nil value");
		}

		// The new value is read from slot 3, and slot 2 is not read here. GetUnityObject is told
		// to expect a Rigidbody2D before the cast.
		obj.connectedBody = (UnityEngine.Rigidbody2D)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Rigidbody2D));
		// Setters push nothing, so they report zero results.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_enableCollision(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name enableCollision");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index enableCollision on a nil value");
		}

		// GetBoolean converts the Lua value in slot 3 to a C# bool.
		obj.enableCollision = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_breakForce(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name breakForce");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index breakForce on a nil value");
		}

		// GetNumber yields a double that is narrowed to float, so 0.1 is stored as the nearest
		// float, about 0.100000001.
		obj.breakForce = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_breakTorque(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes t = LuaInterface.LuaDLL.lua_type(L, 1);

			if (t == LuaInterface.LuaTypes.LUA_TTABLE)
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name breakTorque");
			else
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index breakTorque on a nil value");
		}

		obj.breakTorque = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetReactionForce(System.IntPtr L)
	{
		// Two arguments are required: the joint in slot 1, as passed by a colon call, and the
		// time-step number in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Self is fetched from slot 1 with the type name Joint2D.
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Joint2D");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The Vector2 result is pushed as one value, matching the return of 1.
		UnityEngine.Vector2 o = obj.GetReactionForce(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetReactionTorque(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Joint2D obj = (UnityEngine.Joint2D)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Joint2D");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// Unlike GetReactionForce, the torque comes back as a single float.
		float o = obj.GetReactionTorque(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This == is UnityEngine.Object's overloaded operator, not plain reference equality, so a
		// destroyed object compares equal to null. If both arguments are non-Unity values, both
		// became null and the result is true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
