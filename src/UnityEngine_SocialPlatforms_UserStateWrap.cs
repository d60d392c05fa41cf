/*
 * Exposes the UserState enum to Lua as a table of named callbacks, each pushing one fixed member,
 * plus IntToEnum for turning a number into a UserState.
 */
using System;
using LuaInterface;
using UnityEngine.SocialPlatforms;

public class UnityEngine_SocialPlatforms_UserStateWrap
{
	/// <summary>
	/// The table is static so it is fully built before Register hands it to RegisterLib. Only
	/// methods are passed for this enum, with no field table.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Online", GetOnline),
		new LuaMethod("OnlineAndAway", GetOnlineAndAway),
		new LuaMethod("OnlineAndBusy", GetOnlineAndBusy),
		new LuaMethod("Offline", GetOffline),
		new LuaMethod("Playing", GetPlaying),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.SocialPlatforms.UserState", typeof(UserState), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOnline(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserState.Online);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOnlineAndAway(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserState.OnlineAndAway);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOnlineAndBusy(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserState.OnlineAndBusy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOffline(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserState.Offline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlaying(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserState.Playing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double and the int cast truncates toward zero, so 2.9 becomes 2.
		// No range check is made, so numbers outside the named members still become UserState
		// values.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UserState o = (UserState)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
