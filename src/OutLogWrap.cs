/// <summary>
/// Lua binding for OutLog, registered as "OutLog": the static log entry points and the function
/// that shows errors on screen.
/// </summary>
public class OutLogWrap
{
	public static void Register(System.IntPtr L)
	{
		// Seven entries, indices 0 to 6.
		LuaMethod[] methods = new LuaMethod[7];
		methods[0] = new LuaMethod("LuaLog", (LuaInterface.LuaCSFunction)LuaLog);
		methods[1] = new LuaMethod("LuaWarn", (LuaInterface.LuaCSFunction)LuaWarn);
		methods[2] = new LuaMethod("LuaError", (LuaInterface.LuaCSFunction)LuaError);
		methods[3] = new LuaMethod("RegisterShowLogFunction", (LuaInterface.LuaCSFunction)RegisterShowLogFunction);
		methods[4] = new LuaMethod("New", (LuaInterface.LuaCSFunction)_CreateOutLog);
		methods[5] = new LuaMethod("GetClassType", (LuaInterface.LuaCSFunction)GetClassType);
		methods[6] = new LuaMethod("__eq", (LuaInterface.LuaCSFunction)Lua_Eq);

		LuaField[] fields = new LuaField[0];

		// MonoBehaviour is the parent type registered for OutLog.
		LuaScriptMgr.RegisterLib(L, "OutLog", typeof(OutLog), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateOutLog(System.IntPtr L)
	{
		// New always raises a Lua error; the log functions are static and need no instance.
		LuaInterface.LuaDLL.luaL_error(L, "OutLog class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaLog(System.IntPtr L)
	{
		// These static entry points take exactly one argument with no self, so scripts call them
		// with a dot, as OutLog.LuaLog(text).
		LuaScriptMgr.CheckArgsCount(L, 1);
		string text = LuaScriptMgr.GetLuaString(L, 1);
		OutLog.LuaLog(text);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaWarn(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string text = LuaScriptMgr.GetLuaString(L, 1);
		OutLog.LuaWarn(text);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaError(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string text = LuaScriptMgr.GetLuaString(L, 1);
		OutLog.LuaError(text);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterShowLogFunction(System.IntPtr L)
	{
		// The one argument is the Lua function that OutLog.RegisterShowLogFunction receives for
		// showing errors on screen.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
		OutLog.RegisterShowLogFunction(func);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Any two values that are not Unity objects both become null and compare equal.
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}

	static System.Type classType = typeof(OutLog);
}
