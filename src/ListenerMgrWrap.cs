/// <summary>
/// Lua binding for ListenerMgr, registered as "ListenerMgr": scripts register and remove the
/// camera-shake and sound hooks.
/// </summary>
public class ListenerMgrWrap
{
	public static void Register(System.IntPtr L)
	{
		// Seven slots, filled from 0 to 6 below.
		LuaMethod[] methods = new LuaMethod[7];
		methods[0] = new LuaMethod("RegisterCameraShake", (LuaInterface.LuaCSFunction)RegisterCameraShake);
		methods[1] = new LuaMethod("UnregisterCameraShake", (LuaInterface.LuaCSFunction)UnregisterCameraShake);
		methods[2] = new LuaMethod("RegisterPlaySound", (LuaInterface.LuaCSFunction)RegisterPlaySound);
		methods[3] = new LuaMethod("UnregisterPlaySound", (LuaInterface.LuaCSFunction)UnregisterPlaySound);
		methods[4] = new LuaMethod("New", (LuaInterface.LuaCSFunction)_CreateListenerMgr);
		methods[5] = new LuaMethod("GetClassType", (LuaInterface.LuaCSFunction)GetClassType);
		methods[6] = new LuaMethod("__eq", (LuaInterface.LuaCSFunction)Lua_Eq);

		LuaField[] fields = new LuaField[0];

		// MonoBehaviour is the parent type given for ListenerMgr in the Lua binding.
		LuaScriptMgr.RegisterLib(L, "ListenerMgr", typeof(ListenerMgr), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateListenerMgr(System.IntPtr L)
	{
		// This Lua error makes New unusable from Lua; scripts must pass an existing ListenerMgr as
		// self.
		LuaInterface.LuaDLL.luaL_error(L, "ListenerMgr class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterCameraShake(System.IntPtr L)
	{
		// Self, the hook table and its function.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ListenerMgr listener = (ListenerMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListenerMgr");
		LuaInterface.LuaTable obj = LuaScriptMgr.GetLuaTable(L, 2);
		// The table from argument 2 and this function are handed over as a pair, so ListenerMgr
		// can call the function with that table.
		LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
		listener.RegisterCameraShake(obj, func);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnregisterCameraShake(System.IntPtr L)
	{
		// Unregistering takes only self, so it removes the whole camera-shake hook and not one
		// table's entry.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ListenerMgr listener = (ListenerMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListenerMgr");
		listener.UnregisterCameraShake();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterPlaySound(System.IntPtr L)
	{
		// Same three arguments as RegisterCameraShake: self, the table, then its function.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ListenerMgr listener = (ListenerMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListenerMgr");
		LuaInterface.LuaTable obj = LuaScriptMgr.GetLuaTable(L, 2);
		LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
		listener.RegisterPlaySound(obj, func);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnregisterPlaySound(System.IntPtr L)
	{
		// Only self is passed; the sound hook is cleared as a whole.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ListenerMgr listener = (ListenerMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ListenerMgr");
		listener.UnregisterPlaySound();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Non-Unity values become null, so they compare equal to each other. A destroyed object
		// compares equal to null through UnityEngine.Object's operator.
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}

	static System.Type classType = typeof(ListenerMgr);
}
