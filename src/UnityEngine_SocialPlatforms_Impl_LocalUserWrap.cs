/*
 * Exposes the social-platform LocalUser type to Lua. Register builds a table of callable methods
 * and a table of read-only fields, then passes both to LuaScriptMgr.RegisterLib under the full
 * dotted type name, with UserProfile named as the base type. Each callback reads its arguments
 * from the Lua stack through L, with the target object at index 1. It then calls the matching
 * LocalUser member and returns how many values it pushed back. Register has to run before Lua code
 * can reach any of these callbacks by name.
 */
using System;
using LuaInterface;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class UnityEngine_SocialPlatforms_Impl_LocalUserWrap
{
	public static void Register(IntPtr L)
	{
		// The first string in each entry is the key Lua scripts call by. New and GetClassType are
		// helpers listed beside the LocalUser instance methods.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Authenticate", Authenticate),
			new LuaMethod("LoadFriends", LoadFriends),
			new LuaMethod("SetFriends", SetFriends),
			new LuaMethod("SetAuthenticated", SetAuthenticated),
			new LuaMethod("SetUnderage", SetUnderage),
			new LuaMethod("New", _CreateUnityEngine_SocialPlatforms_Impl_LocalUser),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field has a getter and a null setter, so friends, authenticated and underage can be
		// read through these entries but not assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("friends", get_friends, null),
			new LuaField("authenticated", get_authenticated, null),
			new LuaField("underage", get_underage, null),
		};

		// UserProfile is given as the base type, matching LocalUser's own inheritance from
		// UserProfile.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.SocialPlatforms.Impl.LocalUser", typeof(LocalUser), regs, fields, typeof(UserProfile));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_SocialPlatforms_Impl_LocalUser(IntPtr L)
	{
		// New accepts only an empty argument list, so a call such as New(x) with one argument
		// falls through to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LocalUser obj = new LocalUser();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.SocialPlatforms.Impl.LocalUser.New");
		return 0;
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(LocalUser);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_friends(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUser obj = (LocalUser)o;

		// A null object means index 1 held no LocalUser. A Lua table there gets the unknown-member
		// message, and any other value gets the nil-value message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name friends");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index friends on a nil value");
			}
		}

		// The whole friends array goes back as a single return value.
		LuaScriptMgr.PushArray(L, obj.friends);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_authenticated(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUser obj = (LocalUser)o;

		// Same null handling as get_friends, and the result is one boolean.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name authenticated");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index authenticated on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.authenticated);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_underage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUser obj = (LocalUser)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name underage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index underage on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.underage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Authenticate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two overloads are told apart only by the callback's delegate type. The (success,
		// message) form is tried first, and a Lua function is wrapped into it. A second argument
		// that matches neither form falls through to the error.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LocalUser), typeof(Action<bool, string>)))
		{
			LocalUser obj = (LocalUser)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.LocalUser");
			Action<bool, string> callback = null;
			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				callback = (Action<bool, string>)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				// The closure keeps func reachable and calls it with success first and message
				// second whenever Authenticate reports back.
				callback = (success, message) => func.Call(success, message);
			}
			obj.Authenticate(callback);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LocalUser), typeof(Action<bool>)))
		{
			LocalUser obj = (LocalUser)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.LocalUser");
			Action<bool> callback = (Action<bool>)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Authenticate(callback);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.SocialPlatforms.Impl.LocalUser.Authenticate");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFriends(IntPtr L)
	{
		// Exactly two stack values are required: the LocalUser and the callback.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUser obj = (LocalUser)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.LocalUser");
		Action<bool> callback = null;
		// Unlike the first Authenticate branch, a non-function callback is read with the expected
		// delegate type passed in. A Lua function is wrapped so that it receives only the success
		// flag.
		if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
		{
			callback = (Action<bool>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<bool>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			callback = success => func.Call(success);
		}
		obj.LoadFriends(callback);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFriends(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUser obj = (LocalUser)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.LocalUser");
		// The Lua array at index 2 is converted to an IUserProfile array before SetFriends stores
		// it.
		IUserProfile[] friends = LuaScriptMgr.GetArrayObject<IUserProfile>(L, 2);
		obj.SetFriends(friends);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAuthenticated(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUser obj = (LocalUser)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.LocalUser");
		// Read as a Lua boolean and passed to SetAuthenticated unchanged.
		bool value = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetAuthenticated(value);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUnderage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUser obj = (LocalUser)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.LocalUser");
		// Same pattern as SetAuthenticated, with the flag going to SetUnderage.
		bool value = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetUnderage(value);
		return 0;
	}
}
