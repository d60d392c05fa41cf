/*
	This file has been generated automatically, DO NOT change code in here.
*/

using System;
using UnityEngine;
using LuaInterface;
using SelneRo;

/// <summary>
/// Binds SelneRo.GooglePlayUtil for Lua scripts. Each callback finds the receiving object at stack
/// slot 1 and returns the number of values it pushed back to the script.
/// </summary>
public class SelneRo_GooglePlayUtilWrap
{
	/// <summary>
	/// Exposes SelneRo.GooglePlayUtil to Lua. Register installs a table of method callbacks and
	/// getter/setter pairs for fields. Each callback unpacks the Lua stack, calls the matching
	/// instance member and returns how many results it pushed. Instance calls read the receiver
	/// from slot 1 and their arguments from slot 2 onward, so scripts must use colon syntax or pass
	/// the object first. Overloads are chosen only by the stack count, never by argument types, and
	/// classType is cached once for GetClassType.
	/// </summary>
	static Type classType = typeof(SelneRo.GooglePlayUtil);
	
	/// <summary>
	/// Registers the methods and fields under "SelneRo.GooglePlayUtil". A name that is missing from
	/// these tables cannot be reached from Lua.
	/// </summary>
	public static void Register( IntPtr L )
	{
		// Each entry maps a Lua name to a callback. New maps to the constructor wrapper rather
		// than to a member of the class.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Start", Start ),
			new LuaMethod("Init", Init ),
			new LuaMethod("Login", Login ),
			new LuaMethod("GetPlayerStatistics", GetPlayerStatistics ),
			new LuaMethod("SetPopupGravity", SetPopupGravity ),
			new LuaMethod("UnlockingAchievement", UnlockingAchievement ),
			new LuaMethod("IncrementingAchievement", IncrementingAchievement ),
			new LuaMethod("ScoreToLeaderboard", ScoreToLeaderboard ),
			new LuaMethod("ShowAchievementsUI", ShowAchievementsUI ),
			new LuaMethod("ShowLeaderboardUI", ShowLeaderboardUI ),
			new LuaMethod("GetLeaderboardData", GetLeaderboardData ),
			new LuaMethod("GetNextPage", GetNextPage ),
			new LuaMethod("New", _CreateSelneRo_GooglePlayUtil ),
			new LuaMethod("GetClassType", GetClassType )
		};

		// Each field pairs a getter with a setter. Getters read the receiver at slot 1, and
		// setters read it at slot 1 and the new value at slot 3.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("is_init_google_play", get_is_init_google_play, set_is_init_google_play ),
			new LuaField("google_play_initing", get_google_play_initing, set_google_play_initing ),
			new LuaField("google_play_logining", get_google_play_logining, set_google_play_logining ),
		};

		// The last argument is passed as the base type, here object.
		LuaScriptMgr.RegisterLib( L, "SelneRo.GooglePlayUtil", typeof(SelneRo.GooglePlayUtil), methods, fields, typeof(object) );
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method under Mono AOT builds.
	/// MonoPInvokeCallbackAttribute and the shorter MonoPInvokeCallback used below name the same
	/// attribute.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSelneRo_GooglePlayUtil( IntPtr L )
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop( L );

		// Only the parameterless constructor is bound, so any argument makes the call fail.
		if ( count == 0 )
		{
			SelneRo.GooglePlayUtil obj = new SelneRo.GooglePlayUtil();
			LuaScriptMgr.PushObject( L, obj );
			// Returning 1 tells Lua that the object pushed just above is the single result.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error( L, "invalid arguments to method: SelneRo.GooglePlayUtil.New" );
		}

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType( IntPtr L )
	{
		// Pushes the cached System.Type so scripts can inspect GooglePlayUtil's type.
		LuaScriptMgr.Push( L, classType );
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_is_init_google_play( IntPtr L )
	{
		object o = LuaScriptMgr.GetLuaObject( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)o;

		// When slot 1 holds no GooglePlayUtil, its Lua type picks the error text. A table is
		// reported as an unknown member, and any other value as indexing nil.
		if ( obj == null )
		{
			LuaTypes types = LuaDLL.lua_type( L, 1 );		
			if ( types == LuaTypes.LUA_TTABLE )
				LuaDLL.luaL_error( L, "unknown member name is_init_google_play" );
            else
                LuaDLL.luaL_error( L, "attempt to index is_init_google_play on a nil value" );		
		}

		// The bool field is pushed as the one result.
		LuaScriptMgr.Push( L, obj.is_init_google_play );
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_google_play_initing( IntPtr L )
	{
		object o = LuaScriptMgr.GetLuaObject( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)o;

		if ( obj == null )
		{
			LuaTypes types = LuaDLL.lua_type( L, 1 );		
			if ( types == LuaTypes.LUA_TTABLE )
				LuaDLL.luaL_error( L, "unknown member name google_play_initing" );
            else
                LuaDLL.luaL_error( L, "attempt to index google_play_initing on a nil value" );		
		}

		LuaScriptMgr.Push( L, obj.google_play_initing );
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_google_play_logining( IntPtr L )
	{
		object o = LuaScriptMgr.GetLuaObject( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)o;

		if ( obj == null )
		{
			LuaTypes types = LuaDLL.lua_type( L, 1 );		
			if ( types == LuaTypes.LUA_TTABLE )
				LuaDLL.luaL_error( L, "unknown member name google_play_logining" );
            else
                LuaDLL.luaL_error( L, "attempt to index google_play_logining on a nil value" );		
		}

		LuaScriptMgr.Push( L, obj.google_play_logining );
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_is_init_google_play( IntPtr L )
	{
		object o = LuaScriptMgr.GetLuaObject( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)o;

		if ( obj == null )
		{
			LuaTypes types = LuaDLL.lua_type( L, 1 );		
			if ( types == LuaTypes.LUA_TTABLE )
				LuaDLL.luaL_error( L, "unknown member name is_init_google_play" );
            else
                LuaDLL.luaL_error( L, "attempt to index is_init_google_play on a nil value" );		
		}

		// The new value comes from slot 3, following the table, key, value order of an assignment.
		// Slot 2 is not read.
		obj.is_init_google_play = LuaScriptMgr.GetBoolean( L, 3 );
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_google_play_initing( IntPtr L )
	{
		object o = LuaScriptMgr.GetLuaObject( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)o;

		if ( obj == null )
		{
			LuaTypes types = LuaDLL.lua_type( L, 1 );		
			if ( types == LuaTypes.LUA_TTABLE )
				LuaDLL.luaL_error( L, "unknown member name google_play_initing" );
            else
                LuaDLL.luaL_error( L, "attempt to index google_play_initing on a nil value" );		
		}

		// The layout matches set_is_init_google_play: receiver at slot 1 and value at slot 3.
		obj.google_play_initing = LuaScriptMgr.GetBoolean( L, 3 );
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_google_play_logining( IntPtr L )
	{
		object o = LuaScriptMgr.GetLuaObject( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)o;

		if ( obj == null )
		{
			LuaTypes types = LuaDLL.lua_type( L, 1 );		
			if ( types == LuaTypes.LUA_TTABLE )
				LuaDLL.luaL_error( L, "unknown member name google_play_logining" );
            else
                LuaDLL.luaL_error( L, "attempt to index google_play_logining on a nil value" );		
		}

		obj.google_play_logining = LuaScriptMgr.GetBoolean( L, 3 );
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Start( IntPtr L )
	{
		// A count of 1 is the receiver alone, because Start takes no other argument.
		LuaScriptMgr.CheckArgsCount( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		obj.Start();
		// Returning 0 means the script gets no result. The same holds for every void call below.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init( IntPtr L )
	{
		LuaScriptMgr.CheckArgsCount( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		// Like Start, this passes no arguments beyond the receiver.
		obj.Init();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login( IntPtr L )
	{
		LuaScriptMgr.CheckArgsCount( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		obj.Login();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerStatistics( IntPtr L )
	{
		LuaScriptMgr.CheckArgsCount( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		obj.GetPlayerStatistics();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPopupGravity( IntPtr L )
	{
		// Two values: the receiver and one number.
		LuaScriptMgr.CheckArgsCount( L, 2 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		// Lua numbers arrive as double, and the cast truncates toward zero, so 2.9 becomes 2 and
		// -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPopupGravity(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnlockingAchievement( IntPtr L )
	{
		// Three values: the receiver, a string at slot 2 and a number at slot 3.
		LuaScriptMgr.CheckArgsCount( L, 3 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Narrowed from double to float, so a value with more precision than a float holds is
		// rounded.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.UnlockingAchievement(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IncrementingAchievement( IntPtr L )
	{
		LuaScriptMgr.CheckArgsCount( L, 3 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Truncated like the other integer casts, so an increment of 10.7 passes as 10.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.IncrementingAchievement(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScoreToLeaderboard( IntPtr L )
	{
		LuaScriptMgr.CheckArgsCount( L, 3 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		// The number comes first and the string second, the reverse of the two achievement calls
		// above.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ScoreToLeaderboard(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAchievementsUI( IntPtr L )
	{
		LuaScriptMgr.CheckArgsCount( L, 1 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		obj.ShowAchievementsUI();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowLeaderboardUI( IntPtr L )
	{
		// One value selects the parameterless overload, and two select the overload taking a
		// string.
		int count = LuaDLL.lua_gettop( L );

		if ( count == 1 )
		{
			SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
			obj.ShowLeaderboardUI();
			return 0;
		}
		else if ( count == 2 )
		{
			SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.ShowLeaderboardUI(arg0);
			return 0;
		}
		else
		{
			// Any other count raises a Lua error, including zero, which means no receiver was
			// passed.
			LuaDLL.luaL_error( L, "invalid arguments to method: SelneRo.GooglePlayUtil.ShowLeaderboardUI" );
		}

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLeaderboardData( IntPtr L )
	{
		// Two forms are accepted: the receiver plus one string, or the receiver plus a string and
		// four integers. Counts 3 to 5 reach the error branch.
		int count = LuaDLL.lua_gettop( L );

		if ( count == 2 )
		{
			SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.GetLeaderboardData(arg0);
			return 0;
		}
		else if ( count == 6 )
		{
			SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// Each of the four numbers is truncated toward zero on its own, so passing 1.5 in slot
			// 3 gives 1.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
			obj.GetLeaderboardData(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error( L, "invalid arguments to method: SelneRo.GooglePlayUtil.GetLeaderboardData" );
		}

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextPage( IntPtr L )
	{
		LuaScriptMgr.CheckArgsCount( L, 3 );
		SelneRo.GooglePlayUtil obj = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObjectSelf( L, 1, "SelneRo.GooglePlayUtil" );
		// The slot 2 value is read as a System.Object, with no conversion to a specific type here,
		// and is handed on as it is.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// The page argument is truncated to int like the other numeric arguments.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.GetNextPage(arg0,arg1);
		return 0;
	}
}
