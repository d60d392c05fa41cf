/*
 * Exposes the EventRegister component to Lua as the global library "EventRegister", with
 * MonoBehaviour passed as its base type. Register puts the Lua-callable wrappers in a table and
 * hands it to LuaScriptMgr.RegisterLib. Each Registe* wrapper takes the component and a Lua
 * function and passes the function to the matching EventRegister method. Each Unregiste* wrapper
 * takes only the component. Lua cannot create instances, and only GetClassType and __eq return
 * values to Lua.
 */
using System;
using LuaInterface;
using UnityEngine;
public class EventRegisterWrap {
	public static void Register(IntPtr L) {
		// Each entry maps the name Lua calls to the static wrapper that runs. "__eq" is the
		// metamethod Lua uses for the == operator on these objects.
		LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("RegisteInputFieldOnValueChanged", RegisteInputFieldOnValueChanged),
		new LuaMethod("UnregisteInputFieldOnValueChanged", UnregisteInputFieldOnValueChanged),
		new LuaMethod("RegisteToggleOnValueChanged", RegisteToggleOnValueChanged),
		new LuaMethod("UnregisteToggleOnValueChanged", UnregisteToggleOnValueChanged),
		new LuaMethod("RegisteSliderOnValueChanged", RegisteSliderOnValueChanged),
		new LuaMethod("UnregisteSliderOnValueChanged", UnregisteSliderOnValueChanged),
		new LuaMethod("RegisteDropdownOnValueChanged", RegisteDropdownOnValueChanged),
		new LuaMethod("UnregisteDropdownOnValueChanged", UnregisteDropdownOnValueChanged),
		new LuaMethod("RegisteInputFieldOnEndEdit", RegisteInputFieldOnEndEdit),
		new LuaMethod("UnregisteInputFieldOnEndEdit", UnregisteInputFieldOnEndEdit),
		new LuaMethod("New", _CreateEventRegister),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
		};

		// No fields or properties are exposed, but RegisterLib still receives an empty array.
		LuaField[] fields = new LuaField[] {
		};

		LuaScriptMgr.RegisterLib(L, "EventRegister", typeof(EventRegister), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEventRegister(IntPtr L) {
		// luaL_error raises a Lua error and does not return normally. The return 0 after it exists
		// only so the method compiles.
		LuaDLL.luaL_error(L, "EventRegister class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// The Type is looked up once and reused on every GetClassType call.
	/// </summary>
	static Type classType = typeof(EventRegister);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// A wrapper's return value is the number of results it pushed on the Lua stack, here the
		// single Type.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisteInputFieldOnValueChanged(IntPtr L) {
		// Exactly two arguments are required: index 1 is the component (the self of a colon call
		// such as reg:RegisteInputFieldOnValueChanged(fn)) and index 2 is the callback.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisteInputFieldOnValueChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisteInputFieldOnValueChanged(IntPtr L) {
		// Only the component itself is expected, because unregistering needs no callback.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		obj.UnregisteInputFieldOnValueChanged();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisteToggleOnValueChanged(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisteToggleOnValueChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisteToggleOnValueChanged(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		obj.UnregisteToggleOnValueChanged();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisteSliderOnValueChanged(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisteSliderOnValueChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisteSliderOnValueChanged(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		obj.UnregisteSliderOnValueChanged();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisteDropdownOnValueChanged(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisteDropdownOnValueChanged(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisteDropdownOnValueChanged(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		obj.UnregisteDropdownOnValueChanged();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisteInputFieldOnEndEdit(IntPtr L) {
		// Works like the value-changed wrappers above, but forwards the callback to the
		// end-of-edit registration.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
		obj.RegisteInputFieldOnEndEdit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisteInputFieldOnEndEdit(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		EventRegister obj = (EventRegister)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventRegister");
		obj.UnregisteInputFieldOnEndEdit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any value that is not a UnityEngine.Object into null, so nil and
		// non-Unity values both arrive here as null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == operator is used. A destroyed object compares equal to null, so a
		// destroyed component compared with nil yields true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
