/// <summary>
/// Exposes DownUpTrigger components to Lua scripts. Register builds a table of eight Lua-callable
/// functions and one getter/setter pair, then hands them to LuaScriptMgr.RegisterLib under the name
/// DownUpTrigger, with MonoBehaviour as the base type. Each callback takes the target component
/// from Lua stack slot 1 and reads its other arguments from the later slots. It then calls the
/// member of the same name on the component and returns how many values it pushed back. Lua cannot
/// construct instances, so only existing components reach scripts.
/// </summary>
public class DownUpTriggerWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[8];
		// Each entry pairs the name Lua scripts call with a static callback below; the delegate
		// cast binds it to the LuaCSFunction signature the native side invokes.
		methods[0] = new LuaMethod("RegisteEvent", (LuaInterface.LuaCSFunction)RegisteEvent);
		methods[1] = new LuaMethod("OnPointerDown", (LuaInterface.LuaCSFunction)OnPointerDown);
		methods[2] = new LuaMethod("OnPointerUp", (LuaInterface.LuaCSFunction)OnPointerUp);
		methods[3] = new LuaMethod("RemoveAllListeners", (LuaInterface.LuaCSFunction)RemoveAllListeners);
		methods[4] = new LuaMethod("OnPointerEnter", (LuaInterface.LuaCSFunction)OnPointerEnter);
		methods[5] = new LuaMethod("New", (LuaInterface.LuaCSFunction)_CreateDownUpTrigger);
		methods[6] = new LuaMethod("GetClassType", (LuaInterface.LuaCSFunction)GetClassType);
		methods[7] = new LuaMethod("__eq", (LuaInterface.LuaCSFunction)Lua_Eq);
		
		LuaField[] fields = new LuaField[1] {
				new LuaField("eventInfos", (LuaInterface.LuaCSFunction)get_eventInfos, (LuaInterface.LuaCSFunction)set_eventInfos)
			};

		LuaScriptMgr.RegisterLib(L, "DownUpTrigger", typeof(DownUpTrigger), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDownUpTrigger(System.IntPtr L)
	{
		// luaL_error raises a Lua error instead of returning, so calling New from Lua always
		// fails; the return statement only satisfies the compiler.
		LuaInterface.LuaDLL.luaL_error(L, "DownUpTrigger class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type object and reports one result.
		LuaScriptMgr.Push(L, classType);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_eventInfos(System.IntPtr L)
	{
		object source = LuaScriptMgr.GetLuaObject(L, 1);
		DownUpTrigger trigger = (DownUpTrigger)source;
		// Casting both sides to UnityEngine.Object uses Unity's overloaded equality, so a
		// reference to a destroyed component takes this error path as well as a real null.
		if ((UnityEngine.Object)trigger == (UnityEngine.Object)null)
		{
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

			// A plain Lua table at slot 1 means the member was looked up on something other than a
			// wrapped component, hence the unknown-member message; any other type, such as nil,
			// gets the nil-index message.
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name eventInfos");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index eventInfos on a nil value");
			}
		}
		// One result: the component's eventInfos dictionary.
		LuaScriptMgr.PushObject(L, trigger.eventInfos);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_eventInfos(System.IntPtr L)
	{
		object source = LuaScriptMgr.GetLuaObject(L, 1);
		DownUpTrigger trigger = (DownUpTrigger)source;

		if ((UnityEngine.Object)trigger == (UnityEngine.Object)null)
		{
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name eventInfos");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index eventInfos on a nil value");
			}
		}

		// Slot 2 holds the member name and slot 3 the assigned value; the whole map is replaced,
		// not merged with the existing entries.
		trigger.eventInfos = (System.Collections.Generic.Dictionary<string, DownUpTrigger.EventTriggerDelegate>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, DownUpTrigger.EventTriggerDelegate>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisteEvent(System.IntPtr L)
	{
		// The count includes the component itself, so trigger:RegisteEvent(name, fn) arrives as
		// three values: self, event name and callback.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DownUpTrigger trigger = (DownUpTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DownUpTrigger");
		string eventName = LuaScriptMgr.GetLuaString(L, 2);
		DownUpTrigger.EventTriggerDelegate callback = (DownUpTrigger.EventTriggerDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(DownUpTrigger.EventTriggerDelegate));
		trigger.RegisteEvent(eventName, callback);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerDown(System.IntPtr L)
	{
		// Two values, the component and the PointerEventData, which is forwarded to the handler;
		// nothing is returned to Lua, and the same shape holds for OnPointerUp and OnPointerEnter.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DownUpTrigger trigger = (DownUpTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DownUpTrigger");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		trigger.OnPointerDown(eventData);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerUp(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DownUpTrigger trigger = (DownUpTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DownUpTrigger");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		trigger.OnPointerUp(eventData);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAllListeners(System.IntPtr L)
	{
		// Only self is expected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DownUpTrigger trigger = (DownUpTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DownUpTrigger");
		trigger.RemoveAllListeners();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerEnter(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DownUpTrigger trigger = (DownUpTrigger)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DownUpTrigger");
		UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		trigger.OnPointerEnter(eventData);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a Unity object into null, so two such values
		// compare equal, and so do a destroyed object and nil under Unity's ==.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}

	/// <summary>
	/// Type object returned by GetClassType, set once at class initialisation.
	/// </summary>
	static System.Type classType = typeof(DownUpTrigger);
}
