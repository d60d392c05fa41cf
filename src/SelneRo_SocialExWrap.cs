/*
 * Exposes the SelneRo.SocialEx MonoBehaviour component to Lua scripts. Register builds tables of
 * method and field entry points and hands them to LuaScriptMgr.RegisterLib under the name
 * "SelneRo.SocialEx". Each method entry checks the argument count, resolves the component at stack
 * slot 1, converts the remaining Lua arguments to C# types, calls the matching component method,
 * and returns how many values it pushed. The two boolean fields get getter and setter pairs.
 * Besides classType, the wrapper keeps no state of its own, and Register must run before any
 * script uses these names.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds SelneRo.SocialEx to Lua. Every method takes the component as its first Lua argument (self).
/// </summary>
public class SelneRo_SocialExWrap {
	/// <summary>
	/// Each LuaMethod pairs a Lua-visible name with the static entry point that handles it;
	/// renaming a string here changes the name scripts must call.
	/// </summary>
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("RegisterLuaObj", RegisterLuaObj),
			new LuaMethod("Authenticate", Authenticate),
			new LuaMethod("ShowAchievementsUI", ShowAchievementsUI),
			new LuaMethod("ShowLeaderboardUI", ShowLeaderboardUI),
			new LuaMethod("GetlocalUser", GetlocalUser),
			new LuaMethod("AuthenticatedResult", AuthenticatedResult),
			new LuaMethod("ReportGameCenterScore", ReportGameCenterScore),
			new LuaMethod("GameCenterScoreResult", GameCenterScoreResult),
			new LuaMethod("ReportGameCenterProgress", ReportGameCenterProgress),
			new LuaMethod("LoadAchievementDescriptions", LoadAchievementDescriptions),
			new LuaMethod("LoadAchievementDescriptionsResult", LoadAchievementDescriptionsResult),
			new LuaMethod("LoadAchievements", LoadAchievements),
			new LuaMethod("LoadAchievementsResult", LoadAchievementsResult),
			new LuaMethod("LoadScores", LoadScores),
			new LuaMethod("LoadScoresResult", LoadScoresResult),
			new LuaMethod("LoadUsers", LoadUsers),
			new LuaMethod("LoadUsersResult", LoadUsersResult),
			new LuaMethod("New", _CreateSelneRo_SocialEx),
			new LuaMethod("GetClassType", GetClassType),			
			new LuaMethod("__eq", Lua_Eq),
		};

		// Fields are exposed through getter/setter pairs rather than methods, so Lua reads and
		// writes them with plain member syntax.
		LuaField[] fields = new LuaField[] {
			new LuaField("game_center_state", get_game_center_state, set_game_center_state),
			new LuaField("is_logining", get_is_logining, set_is_logining),
		};

		// The Lua name must match the "SelneRo.SocialEx" strings passed to GetUnityObjectSelf.
		// MonoBehaviour is given as the base so inherited members resolve from Lua.
		LuaScriptMgr.RegisterLib(L, "SelneRo.SocialEx", typeof(SelneRo.SocialEx), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSelneRo_SocialEx(IntPtr L) {
		// New always raises this error, so a SocialEx can reach Lua only as an existing component,
		// never be constructed from a script.
		LuaDLL.luaL_error(L, "SelneRo.SocialEx class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType (IntPtr L) {
		// Pushes the cached Type in classType rather than resolving it on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_game_center_state(IntPtr L) {
		// GetLuaObject is used instead of GetUnityObjectSelf so a missing object can be told apart
		// from a wrong member name in the error below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)o;
		
		// A null here means slot 1 held no SocialEx; the Lua type of that slot chooses the
		// message.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			// A table in slot 1 means the caller indexed a Lua table that has no such member;
			// anything else is reported as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name game_center_state");
			else
				LuaDLL.luaL_error(L, "attempt to index game_center_state on a nil value");
		}
		
		// The bool is pushed as a Lua boolean, so the getter returns exactly one value.
		LuaScriptMgr.Push(L, obj.game_center_state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_is_logining(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)o;
		
		// Uses the same null handling as get_game_center_state, with this field's name in the
		// messages.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name is_logining");
			else
				LuaDLL.luaL_error(L, "attempt to index is_logining on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.is_logining);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_game_center_state(IntPtr L) {
		// Setters share the getters' null checks, so a bad receiver fails before any assignment.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name game_center_state");
			else
				LuaDLL.luaL_error(L, "attempt to index game_center_state on a nil value");
		}
		
		// For a field write the stack holds the object, the key and then the new value, so the
		// value is read from slot 3 and slot 2 is ignored.
		obj.game_center_state = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_is_logining(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name is_logining");
			else
				LuaDLL.luaL_error(L, "attempt to index is_logining on a nil value");
		}
		
		// Same slot layout as set_game_center_state: the new value comes from slot 3.
		obj.is_logining = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLuaObj(IntPtr L) {
		// Argument counts include self, so 2 here means the component plus one Lua table.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf is given the registered name so its checks and messages refer to
		// "SelneRo.SocialEx".
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		obj.RegisterLuaObj(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Authenticate(IntPtr L) {
		// Calls that take no arguments still require exactly one value, the component itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		obj.Authenticate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAchievementsUI(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		obj.ShowAchievementsUI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowLeaderboardUI(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		obj.ShowLeaderboardUI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetlocalUser(IntPtr L) {
		// GetlocalUser is the only method entry that pushes a result; PushObject hands Lua the
		// LocalUser object itself rather than a converted value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		UnityEngine.SocialPlatforms.Impl.LocalUser o = obj.GetlocalUser();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AuthenticatedResult(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// The flag is passed straight through, so Lua can invoke the result handler directly.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.AuthenticatedResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReportGameCenterScore(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// Lua numbers arrive as doubles, and the cast to long truncates toward zero: 1234.9
		// becomes 1234 and -2.5 becomes -2.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		// Argument order is score first, then the string, matching the order in the component's
		// ReportGameCenterScore call.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ReportGameCenterScore(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameCenterScoreResult(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.GameCenterScoreResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReportGameCenterProgress(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// Unlike the score call, the string comes first and the number stays a double, so a
		// fractional value such as 50.5 reaches the component unchanged.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		double arg1 = LuaScriptMgr.GetNumber(L, 3);
		obj.ReportGameCenterProgress(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAchievementDescriptions(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		obj.LoadAchievementDescriptions();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAchievementDescriptionsResult(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// The array slot is converted with the element type IAchievementDescription, giving the
		// component a typed array.
		UnityEngine.SocialPlatforms.IAchievementDescription[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.SocialPlatforms.IAchievementDescription>(L, 2);
		obj.LoadAchievementDescriptionsResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAchievements(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		obj.LoadAchievements();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAchievementsResult(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// Same conversion as the description result, with IAchievement elements.
		UnityEngine.SocialPlatforms.IAchievement[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.SocialPlatforms.IAchievement>(L, 2);
		obj.LoadAchievementsResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScores(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// One string argument after self; it is forwarded as-is to LoadScores.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LoadScores(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadScoresResult(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// Score results are converted to an IScore array before the handler runs.
		UnityEngine.SocialPlatforms.IScore[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.SocialPlatforms.IScore>(L, 2);
		obj.LoadScoresResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadUsers(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// GetArrayString turns the Lua value in slot 2 into a string array for LoadUsers.
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		obj.LoadUsers(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadUsersResult(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SocialEx obj = (SelneRo.SocialEx)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SocialEx");
		// User results use the same typed-array conversion, with IUserProfile elements.
		UnityEngine.SocialPlatforms.IUserProfile[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.SocialPlatforms.IUserProfile>(L, 2);
		obj.LoadUsersResult(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any value that is not a UnityEngine.Object into null, so two such
		// values both become null and compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The comparison uses UnityEngine.Object's overloaded == operator rather than plain
		// reference equality.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Read by GetClassType and holds the same type passed to RegisterLib.
	/// </summary>
	static Type classType = typeof(SelneRo.SocialEx);
}
