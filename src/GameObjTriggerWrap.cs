/*
 * Exposes the GameObjTrigger component to Lua through LuaInterface. Register pairs Lua-visible
 * names with static callbacks and passes them to LuaScriptMgr.RegisterLib, with EventTrigger given
 * as the base type. Each callback checks the argument count, reads self from stack slot 1 and any
 * further arguments from later slots, then calls the matching component method. It returns how
 * many values it pushed back to Lua. The only state is the cached class type.
 */
using System;
using UnityEngine;
using LuaInterface;

public class GameObjTriggerWrap
{
	/// <summary>
	/// Cached once and pushed as-is by GetClassType.
	/// </summary>
	static Type classType = typeof(GameObjTrigger);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("RegisteTriggerEvent", RegisteTriggerEvent),
			new LuaMethod("GetEentryByEventId", GetEentryByEventId),
			new LuaMethod("OnPointer", OnPointer),
			new LuaMethod("OnClick", OnClick),
			new LuaMethod("OnPointerEnter", OnPointerEnter),
			new LuaMethod("OnPointerExit", OnPointerExit),
			new LuaMethod("OnPointerDown", OnPointerDown),
			new LuaMethod("OnPointerUp", OnPointerUp),
			new LuaMethod("New", _CreateGameObjTrigger),
			new LuaMethod("GetClassType", GetClassType),			
			new LuaMethod("__eq", Lua_Eq),
		};

		// Left empty, so no fields or properties of GameObjTrigger are exposed to Lua.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "GameObjTrigger", typeof(GameObjTrigger), methods, fields, typeof(UnityEngine.EventSystems.EventTrigger));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameObjTrigger(IntPtr L)
	{
		// Calling New from Lua raises a Lua error rather than creating a component; the 0 declares
		// no return values.
		LuaDLL.luaL_error(L, "GameObjTrigger class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisteTriggerEvent(IntPtr L)
	{
		// Expects exactly three slots: self, a string at 2 and a Lua function at 3, which are
		// handed on to the component unchanged.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		obj.RegisteTriggerEvent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEentryByEventId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		// The event type arrives as a boxed .NET object and is unboxed to EventTriggerType.
		UnityEngine.EventSystems.EventTriggerType arg0 = (UnityEngine.EventSystems.EventTriggerType)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.EventTriggerType));
		UnityEngine.EventSystems.EventTrigger.Entry o = obj.GetEentryByEventId(arg0);
		// The looked-up Entry is pushed as a single result, matching the return of 1.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnPointer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClick(IntPtr L)
	{
		// OnClick and the four pointer wrappers below take only self, so the count is 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		obj.OnClick();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		obj.OnPointerEnter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		obj.OnPointerExit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerDown(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		obj.OnPointerDown();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObjTrigger obj = (GameObjTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameObjTrigger");
		obj.OnPointerUp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any non-Unity value into null, and Unity's == counts a destroyed
		// object as null. So two such values compare true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
