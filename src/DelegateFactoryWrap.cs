/// <summary>
/// Exposes DelegateFactory to Lua as a library named "DelegateFactory": Register pairs each
/// Lua-visible name with a static callback and hands the table to LuaScriptMgr.RegisterLib. Each
/// delegate entry checks for one argument, reads it as a Lua function, has DelegateFactory wrap it
/// in the matching C# delegate type, and pushes that delegate back as its single result. "New"
/// raises a Lua error, and GetClassType returns the DelegateFactory type.
/// </summary>
public class DelegateFactoryWrap
{
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Action_GameObject", Action_GameObject),
			new LuaMethod("UnityEngine_Events_UnityAction", UnityEngine_Events_UnityAction),
			new LuaMethod("EventTriggerListener_EventTriggerDelegate", EventTriggerListener_EventTriggerDelegate),
			new LuaMethod("DownUpTrigger_EventTriggerDelegate", DownUpTrigger_EventTriggerDelegate),
			new LuaMethod("New", _CreateDelegateFactory),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Until this runs on a given Lua state, scripts there cannot call any of these names.
		LuaScriptMgr.RegisterLib(L, "DelegateFactory", methods);
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDelegateFactory(System.IntPtr L)
	{
		// Calling DelegateFactory.New() from Lua raises an error instead of producing an instance.
		LuaInterface.LuaDLL.luaL_error(L, "DelegateFactory class does not have a constructor function");
		return 0;
	}

	static System.Type classType = typeof(DelegateFactory);

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// The return value is the count of results left on the Lua stack, here the one Type.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Action_GameObject(System.IntPtr L)
	{
		// Lua arguments start at stack index 1, so the function is read from there.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		// For example, DelegateFactory.Action_GameObject(f) in Lua returns a delegate that C# code
		// can call with a GameObject.
		System.Delegate o = DelegateFactory.Action_GameObject(func);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Events_UnityAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate o = DelegateFactory.UnityEngine_Events_UnityAction(func);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int EventTriggerListener_EventTriggerDelegate(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate o = DelegateFactory.EventTriggerListener_EventTriggerDelegate(func);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DownUpTrigger_EventTriggerDelegate(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Delegate o = DelegateFactory.DownUpTrigger_EventTriggerDelegate(func);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
