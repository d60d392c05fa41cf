/// <summary>
/// Lua binding for EventTriggerListener, registered as "EventTriggerListener": scripts find the
/// listener on a GameObject and register the delegates DelegateFactory makes from Lua functions.
/// </summary>
public class EventTriggerListenerWrap
{
	public static void Register(System.IntPtr L)
	{
		// The array size must match the count of entries filled in below.
		LuaMethod[] methods = new LuaMethod[6];
		methods[0] = new LuaMethod("Get", (LuaInterface.LuaCSFunction)Get);
		methods[1] = new LuaMethod("RegisteEvent", (LuaInterface.LuaCSFunction)RegisteEvent);
		methods[2] = new LuaMethod("RemoveAllListeners", (LuaInterface.LuaCSFunction)RemoveAllListeners);
		methods[3] = new LuaMethod("New", (LuaInterface.LuaCSFunction)_CreateEventTriggerListener);
		methods[4] = new LuaMethod("GetClassType", (LuaInterface.LuaCSFunction)GetClassType);
		methods[5] = new LuaMethod("__eq", (LuaInterface.LuaCSFunction)Lua_Eq);

		LuaField[] fields = new LuaField[0];

		// Passing EventTrigger as the base type registers EventTriggerListener under that parent
		// in the Lua binding.
		LuaScriptMgr.RegisterLib(L, "EventTriggerListener", typeof(EventTriggerListener), methods, fields, typeof(UnityEngine.EventSystems.EventTrigger));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEventTriggerListener(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so calling New from Lua fails. Scripts get a listener
		// through Get instead.
		LuaInterface.LuaDLL.luaL_error(L, "EventTriggerListener class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Get(System.IntPtr L)
	{
		// Get is called with dot syntax and takes only the GameObject, with no self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		EventTriggerListener listener = EventTriggerListener.Get(go);
		LuaScriptMgr.Push(L, listener);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisteEvent(System.IntPtr L)
	{
		// Self, the event name and the delegate.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The call uses colon syntax, so argument 1 is the listener itself.
		EventTriggerListener listener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		string eventName = LuaScriptMgr.GetLuaString(L, 2);
		// The third argument must already be a delegate object, such as one DelegateFactory builds
		// from a Lua function. It is not a plain Lua function.
		EventTriggerListener.EventTriggerDelegate callback = (EventTriggerListener.EventTriggerDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(EventTriggerListener.EventTriggerDelegate));
		listener.RegisteEvent(eventName, callback);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAllListeners(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EventTriggerListener listener = (EventTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EventTriggerListener");
		listener.RemoveAllListeners();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Values that are not Unity objects become null through as, so two such values compare
		// equal. UnityEngine.Object's == also treats a destroyed object as equal to null.
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}

	static System.Type classType = typeof(EventTriggerListener);
}
