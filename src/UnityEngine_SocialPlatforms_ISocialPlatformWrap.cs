/*
 * Exposes a UnityEngine.SocialPlatforms.ISocialPlatform object to Lua scripts. Register builds a
 * table of Lua-callable functions and one field, localUser, and passes them to
 * LuaScriptMgr.RegisterLib under the type's full name. Each function reads its arguments from the
 * Lua stack, with the platform object at index 1, calls the matching interface member and pushes
 * any result. A callback parameter accepts either a delegate object or a Lua function; a Lua
 * function is wrapped in a lambda, so the platform's own call to the callback reaches Lua.
 * LoadScores and Authenticate choose between two overloads by checking argument types, while the
 * other functions require an exact argument count.
 */
using System;
using LuaInterface;

public class UnityEngine_SocialPlatforms_ISocialPlatformWrap
{
	/// <summary>
	/// Must run on a Lua state before scripts use this type. It is the only public member of the
	/// class, and every other function here is reached through the tables it passes to RegisterLib.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LoadUsers", LoadUsers),
			new LuaMethod("ReportProgress", ReportProgress),
			new LuaMethod("LoadAchievementDescriptions", LoadAchievementDescriptions),
			new LuaMethod("LoadAchievements", LoadAchievements),
			new LuaMethod("CreateAchievement", CreateAchievement),
			new LuaMethod("ReportScore", ReportScore),
			new LuaMethod("LoadScores", LoadScores),
			new LuaMethod("CreateLeaderboard", CreateLeaderboard),
			new LuaMethod("ShowAchievementsUI", ShowAchievementsUI),
			new LuaMethod("ShowLeaderboardUI", ShowLeaderboardUI),
			new LuaMethod("Authenticate", Authenticate),
			new LuaMethod("LoadFriends", LoadFriends),
			new LuaMethod("GetLoading", GetLoading),
			new LuaMethod("New", _CreateUnityEngine_SocialPlatforms_ISocialPlatform),
			new LuaMethod("GetClassType", GetClassType),
		};

		// localUser gets a getter and a null third argument, so this class gives Lua code no
		// function to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("localUser", get_localUser, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.SocialPlatforms.ISocialPlatform", typeof(UnityEngine.SocialPlatforms.ISocialPlatform), regs, fields, null);
	}

	/// <summary>
	/// Bound to New. ISocialPlatform is an interface and cannot be constructed, so the call raises
	/// a Lua error instead of creating an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUnityEngine_SocialPlatforms_ISocialPlatform(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.SocialPlatforms.ISocialPlatform class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Held once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(UnityEngine.SocialPlatforms.ISocialPlatform);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Reads localUser from the object at stack index 1. If no object is found there, it raises a
	/// Lua error: a table in that slot gets the unknown-member message, and any other value gets
	/// the nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_localUser(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)o;

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name localUser");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index localUser on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.localUser);
		return 1;
	}

	/// <summary>
	/// Expects three stack values: self, a string array and the callback. It returns nothing to
	/// Lua, so the loaded profiles reach Lua only through the callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadUsers(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		System.Action<UnityEngine.SocialPlatforms.IUserProfile[]> arg1 = null;
		// A value that is not a Lua function is fetched as an existing delegate of the exact
		// Action type. A Lua function is instead wrapped, so the platform can call it with the
		// profile array.
		if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<UnityEngine.SocialPlatforms.IUserProfile[]>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.SocialPlatforms.IUserProfile[]>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The cast to object passes the array to Call as a single value, so a params object[]
			// parameter cannot take it as the whole argument list.
			arg1 = users => func.Call((object)users);
		}
		obj.LoadUsers(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReportProgress(IntPtr L)
	{
		// Four stack values are required: self, the string, the progress number and the callback.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		double arg1 = LuaScriptMgr.GetNumber(L, 3);
		System.Action<System.Boolean> arg2 = null;
		if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
		{
			arg2 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<System.Boolean>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// The wrapped Lua function receives the bool that the platform passes to the callback.
			arg2 = success => func.Call(success);
		}
		obj.ReportProgress(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadAchievementDescriptions(IntPtr L)
	{
		// Takes only self and the callback. The descriptions come back through the callback, not
		// as a return value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		System.Action<UnityEngine.SocialPlatforms.IAchievementDescription[]> arg0 = null;
		if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Action<UnityEngine.SocialPlatforms.IAchievementDescription[]>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.SocialPlatforms.IAchievementDescription[]>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = descriptions => func.Call((object)descriptions);
		}
		obj.LoadAchievementDescriptions(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadAchievements(IntPtr L)
	{
		// Same shape as LoadAchievementDescriptions, but the callback receives IAchievement
		// objects.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		System.Action<UnityEngine.SocialPlatforms.IAchievement[]> arg0 = null;
		if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (System.Action<UnityEngine.SocialPlatforms.IAchievement[]>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.SocialPlatforms.IAchievement[]>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = achievements => func.Call((object)achievements);
		}
		obj.LoadAchievements(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateAchievement(IntPtr L)
	{
		// Takes only self and pushes the newly created achievement as the single return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		UnityEngine.SocialPlatforms.IAchievement o = obj.CreateAchievement();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReportScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		// Lua numbers arrive as doubles, and the cast to long truncates toward zero, so 12.9
		// reports a score of 12.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Action<System.Boolean> arg2 = null;
		if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
		{
			arg2 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<System.Boolean>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			arg2 = success => func.Call(success);
		}
		obj.ReportScore(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadScores(IntPtr L)
	{
		// The overload is chosen from the argument count plus a type check starting at index 1.
		// The leaderboard form is tried before the string form, and three values that match
		// neither raise a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.SocialPlatforms.ISocialPlatform),typeof(UnityEngine.SocialPlatforms.ILeaderboard),typeof(System.Action<System.Boolean>)))
		{
			UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
			UnityEngine.SocialPlatforms.ILeaderboard arg0 = (UnityEngine.SocialPlatforms.ILeaderboard)LuaScriptMgr.GetLuaObject(L, 2);
			System.Action<System.Boolean> arg1 = null;
			if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<System.Boolean>)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = success => func.Call(success);
			}
			obj.LoadScores(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.SocialPlatforms.ISocialPlatform),typeof(System.String),typeof(System.Action<UnityEngine.SocialPlatforms.IScore[]>)))
		{
			UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			System.Action<UnityEngine.SocialPlatforms.IScore[]> arg1 = null;
			if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<UnityEngine.SocialPlatforms.IScore[]>)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = scores => func.Call((object)scores);
			}
			obj.LoadScores(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.SocialPlatforms.ISocialPlatform.LoadScores");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateLeaderboard(IntPtr L)
	{
		// Like CreateAchievement, it takes only self and pushes the new leaderboard as the one
		// return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		UnityEngine.SocialPlatforms.ILeaderboard o = obj.CreateLeaderboard();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAchievementsUI(IntPtr L)
	{
		// Takes only self and returns nothing to Lua; the platform object itself shows the UI.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		obj.ShowAchievementsUI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLeaderboardUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		obj.ShowLeaderboardUI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Authenticate(IntPtr L)
	{
		// The overloads differ only in the callback's type, (bool, string) or (bool). The
		// two-argument form is tried first, and a Lua function is wrapped into it.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.SocialPlatforms.ISocialPlatform),typeof(UnityEngine.SocialPlatforms.ILocalUser),typeof(System.Action<System.Boolean, System.String>)))
		{
			UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
			UnityEngine.SocialPlatforms.ILocalUser arg0 = (UnityEngine.SocialPlatforms.ILocalUser)LuaScriptMgr.GetLuaObject(L, 2);
			System.Action<System.Boolean, System.String> arg1 = null;
			if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<System.Boolean, System.String>)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (success, message) => func.Call(success, message);
			}
			obj.Authenticate(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.SocialPlatforms.ISocialPlatform),typeof(UnityEngine.SocialPlatforms.ILocalUser),typeof(System.Action<System.Boolean>)))
		{
			UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
			UnityEngine.SocialPlatforms.ILocalUser arg0 = (UnityEngine.SocialPlatforms.ILocalUser)LuaScriptMgr.GetLuaObject(L, 2);
			// This branch is reached only when the (bool, string) check fails. The third value is
			// cast straight to Action<bool>, with no Lua function wrapping here.
			System.Action<System.Boolean> arg1 = (System.Action<System.Boolean>)LuaScriptMgr.GetLuaObject(L, 3);
			obj.Authenticate(arg0,arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.SocialPlatforms.ISocialPlatform.Authenticate");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadFriends(IntPtr L)
	{
		// Three values are required: self, the local user, fetched with ILocalUser as its expected
		// type, and the callback.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		UnityEngine.SocialPlatforms.ILocalUser arg0 = (UnityEngine.SocialPlatforms.ILocalUser)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.SocialPlatforms.ILocalUser));
		System.Action<System.Boolean> arg1 = null;
		if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Boolean>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = success => func.Call(success);
		}
		obj.LoadFriends(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLoading(IntPtr L)
	{
		// Pushes one boolean: what the platform's GetLoading reports for the given leaderboard.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.SocialPlatforms.ISocialPlatform obj = (UnityEngine.SocialPlatforms.ISocialPlatform)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.ISocialPlatform");
		UnityEngine.SocialPlatforms.ILeaderboard arg0 = (UnityEngine.SocialPlatforms.ILeaderboard)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.SocialPlatforms.ILeaderboard));
		bool o = obj.GetLoading(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
