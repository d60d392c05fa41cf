/*
 * Exposes UnityEngine.SocialPlatforms.IUserProfile objects to Lua as data that scripts can read.
 * Register installs New, which only raises an error, and GetClassType, plus five field getters
 * registered without setters. Each getter reads one property from the object at stack index 1 and
 * pushes it as the single return value.
 */
using System;
using LuaInterface;

public class UnityEngine_SocialPlatforms_IUserProfileWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUnityEngine_SocialPlatforms_IUserProfile),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("userName", get_userName, null),
			new LuaField("id", get_id, null),
			new LuaField("isFriend", get_isFriend, null),
			new LuaField("state", get_state, null),
			new LuaField("image", get_image, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.SocialPlatforms.IUserProfile", typeof(UnityEngine.SocialPlatforms.IUserProfile), regs, fields, null);
	}

	/// <summary>
	/// An interface cannot be constructed, so New only raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUnityEngine_SocialPlatforms_IUserProfile(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UnityEngine.SocialPlatforms.IUserProfile class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Held once for GetClassType to push on each call.
	/// </summary>
	static Type classType = typeof(UnityEngine.SocialPlatforms.IUserProfile);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter below follows one pattern. A null object at index 1 raises a Lua error whose
	/// message depends on whether that slot holds a table; otherwise the property value is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_userName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SocialPlatforms.IUserProfile obj = (UnityEngine.SocialPlatforms.IUserProfile)o;

		if (o == null)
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
	private static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SocialPlatforms.IUserProfile obj = (UnityEngine.SocialPlatforms.IUserProfile)o;

		if (o == null)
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
	private static int get_isFriend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SocialPlatforms.IUserProfile obj = (UnityEngine.SocialPlatforms.IUserProfile)o;

		if (o == null)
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
	private static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SocialPlatforms.IUserProfile obj = (UnityEngine.SocialPlatforms.IUserProfile)o;

		if (o == null)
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

		// The cast to Enum selects the Push overload that takes an Enum for the state value.
		LuaScriptMgr.Push(L, (Enum)obj.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_image(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.SocialPlatforms.IUserProfile obj = (UnityEngine.SocialPlatforms.IUserProfile)o;

		if (o == null)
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

		// The cast to UnityEngine.Object selects the Push overload that takes an engine object,
		// instead of the one that takes a general object.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.image);
		return 1;
	}
}
