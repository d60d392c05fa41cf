/*
 * Exposes UserProfile to Lua in the same way as the LocalUser wrapper. Register gathers the method
 * callbacks, including a __tostring entry, plus five read-only fields, and registers them under
 * the full dotted name with object as the base type. New picks a constructor by argument count,
 * and each getter turns a missing object into a Lua error. Each setter requires exactly two stack
 * values, the profile at index 1 and the new value at index 2, before calling the matching Set
 * method.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class UnityEngine_SocialPlatforms_Impl_UserProfileWrap
{
	public static void Register(IntPtr L)
	{
		// ToString is registered twice: once as a plain method taking the profile explicitly, and
		// once as the __tostring metamethod that Lua uses when converting the object to text.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ToString", ToString),
			new LuaMethod("SetUserName", SetUserName),
			new LuaMethod("SetUserID", SetUserID),
			new LuaMethod("SetImage", SetImage),
			new LuaMethod("SetIsFriend", SetIsFriend),
			new LuaMethod("SetState", SetState),
			new LuaMethod("New", _CreateUnityEngine_SocialPlatforms_Impl_UserProfile),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// These fields have getters only, so from Lua the properties are read here and changed
		// through the Set methods.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("userName", get_userName, null),
			new LuaField("id", get_id, null),
			new LuaField("isFriend", get_isFriend, null),
			new LuaField("state", get_state, null),
			new LuaField("image", get_image, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.SocialPlatforms.Impl.UserProfile", typeof(UserProfile), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_SocialPlatforms_Impl_UserProfile(IntPtr L)
	{
		// The overload is chosen purely by count. 0 gives an empty profile, 3 gives (name, id,
		// friend), and 5 adds (state, image). Counts such as 1, 2 or 4 reach the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UserProfile obj = new UserProfile();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// Arguments start at index 1 because New has no self object on the stack.
			string name = LuaScriptMgr.GetString(L, 1);
			string id = LuaScriptMgr.GetString(L, 2);
			bool friend = LuaScriptMgr.GetBoolean(L, 3);
			UserProfile obj = new UserProfile(name, id, friend);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 5)
		{
			string name = LuaScriptMgr.GetString(L, 1);
			string id = LuaScriptMgr.GetString(L, 2);
			bool friend = LuaScriptMgr.GetBoolean(L, 3);
			// The state is read as a wrapped UserState value, such as one obtained from
			// UserState.Online in Lua. The image must be a Unity Texture2D.
			UserState state = (UserState)LuaScriptMgr.GetNetObject(L, 4, typeof(UserState));
			Texture2D image = (Texture2D)LuaScriptMgr.GetUnityObject(L, 5, typeof(Texture2D));
			UserProfile obj = new UserProfile(name, id, friend, state, image);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UnityEngine.SocialPlatforms.Impl.UserProfile.New");
		return 0;
	}

	/// <summary>
	/// Cached once, so GetClassType always pushes the same Type object.
	/// </summary>
	static Type classType = typeof(UserProfile);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_userName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserProfile obj = (UserProfile)o;

		// A null object means index 1 held no UserProfile. A table there reports an unknown
		// member, and anything else reports a nil index.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name userName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index userName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.userName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserProfile obj = (UserProfile)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isFriend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserProfile obj = (UserProfile)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isFriend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isFriend on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isFriend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserProfile obj = (UserProfile)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		// The enum value is pushed as is, so scripts can compare it with the members exposed by
		// the UserState wrapper.
		LuaScriptMgr.Push(L, obj.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_image(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserProfile obj = (UserProfile)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name image");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index image on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.image);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// If index 1 yields no object, a fixed label naming the type is returned instead, so
		// __tostring still produces a string.
		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: UnityEngine.SocialPlatforms.Impl.UserProfile");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// ToString takes only the profile, so a call with any extra argument fails this count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserProfile obj = (UserProfile)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.UserProfile");
		string text = obj.ToString();
		LuaScriptMgr.Push(L, text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUserName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserProfile obj = (UserProfile)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.UserProfile");
		// The name is read as a Lua string and stored through SetUserName without further checks
		// here.
		string name = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetUserName(name);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUserID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserProfile obj = (UserProfile)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.UserProfile");
		string id = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetUserID(id);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetImage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserProfile obj = (UserProfile)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.UserProfile");
		// The image is fetched as a Unity object of type Texture2D before SetImage stores it.
		Texture2D image = (Texture2D)LuaScriptMgr.GetUnityObject(L, 2, typeof(Texture2D));
		obj.SetImage(image);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIsFriend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserProfile obj = (UserProfile)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.UserProfile");
		bool value = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetIsFriend(value);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserProfile obj = (UserProfile)LuaScriptMgr.GetNetObjectSelf(L, 1, "UnityEngine.SocialPlatforms.Impl.UserProfile");
		// The state is read the same way as the fourth argument of the five-argument New.
		UserState state = (UserState)LuaScriptMgr.GetNetObject(L, 2, typeof(UserState));
		obj.SetState(state);
		return 0;
	}
}
