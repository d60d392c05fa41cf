/*
 * Exposes Unity's UI SpriteState struct to Lua. Register passes a constructor, Equals,
 * GetClassType and getter/setter pairs for the three sprite fields to LuaScriptMgr.RegisterLib
 * under the name "UnityEngine.UI.SpriteState". Each accessor reads the boxed struct from Lua stack
 * slot 1 and raises a Lua error when nothing is found there. Because SpriteState is a value type,
 * each setter edits a local copy and writes it back with SetValueObject; without that write-back,
 * the Lua-side value would keep its old sprite.
 */
using System;
using UnityEngine.UI;
using LuaInterface;

public class UnityEngine_UI_SpriteStateWrap
{
	public static void Register(IntPtr L)
	{
		// The strings in these tables are the names Lua code uses to call methods and read or
		// assign fields; each LuaField pairs one getter callback with one setter callback.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Equals", Equals),
			new LuaMethod("New", _CreateUnityEngine_UI_SpriteState),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("highlightedSprite", get_highlightedSprite, set_highlightedSprite),
			new LuaField("pressedSprite", get_pressedSprite, set_pressedSprite),
			new LuaField("disabledSprite", get_disabledSprite, set_disabledSprite),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.SpriteState", typeof(UnityEngine.UI.SpriteState), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnityEngine_UI_SpriteState(IntPtr L)
	{
		// New accepts exactly zero arguments, so a call such as New(x) is rejected here. The
		// pushed struct starts with all three sprite references null.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScriptMgr.PushValue(L, new UnityEngine.UI.SpriteState());
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This is the cached Type that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(UnityEngine.UI.SpriteState);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_highlightedSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// When slot 1 yields no object, its Lua type picks the message: a table gives an
			// unknown-member error, and any other type gives a nil-index error.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name highlightedSprite");
			else
				LuaDLL.luaL_error(L, "attempt to index highlightedSprite on a nil value");
		}

		UnityEngine.UI.SpriteState structInstance = (UnityEngine.UI.SpriteState)o;
		// The cast to UnityEngine.Object selects the Push overload for Unity objects rather than a
		// plain object push.
		LuaScriptMgr.Push(L, (UnityEngine.Object)structInstance.highlightedSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pressedSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pressedSprite");
			else
				LuaDLL.luaL_error(L, "attempt to index pressedSprite on a nil value");
		}

		UnityEngine.UI.SpriteState structInstance = (UnityEngine.UI.SpriteState)o;
		LuaScriptMgr.Push(L, (UnityEngine.Object)structInstance.pressedSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_disabledSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name disabledSprite");
			else
				LuaDLL.luaL_error(L, "attempt to index disabledSprite on a nil value");
		}

		UnityEngine.UI.SpriteState structInstance = (UnityEngine.UI.SpriteState)o;
		LuaScriptMgr.Push(L, (UnityEngine.Object)structInstance.disabledSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_highlightedSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name highlightedSprite");
			else
				LuaDLL.luaL_error(L, "attempt to index highlightedSprite on a nil value");
		}

		UnityEngine.UI.SpriteState structInstance = (UnityEngine.UI.SpriteState)o;
		// Slot 3 holds the assigned value, following Lua's assignment order of object, key, value,
		// with the key in slot 2. GetUnityObject reads it as a Sprite.
		structInstance.highlightedSprite = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Sprite));
		// This stores the modified copy back into slot 1's object; the other two setters repeat
		// this same step.
		LuaScriptMgr.SetValueObject(L, 1, structInstance);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pressedSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pressedSprite");
			else
				LuaDLL.luaL_error(L, "attempt to index pressedSprite on a nil value");
		}

		UnityEngine.UI.SpriteState structInstance = (UnityEngine.UI.SpriteState)o;
		structInstance.pressedSprite = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Sprite));
		LuaScriptMgr.SetValueObject(L, 1, structInstance);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_disabledSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name disabledSprite");
			else
				LuaDLL.luaL_error(L, "attempt to index disabledSprite on a nil value");
		}

		UnityEngine.UI.SpriteState structInstance = (UnityEngine.UI.SpriteState)o;
		structInstance.disabledSprite = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Sprite));
		LuaScriptMgr.SetValueObject(L, 1, structInstance);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is read with GetVarObject, while slot 2 is read with GetNetObject as a
		// SpriteState. The result pushed to Lua is the struct's own Equals result, a single
		// boolean.
		UnityEngine.UI.SpriteState obj = (UnityEngine.UI.SpriteState)LuaScriptMgr.GetVarObject(L, 1);
		UnityEngine.UI.SpriteState arg0 = (UnityEngine.UI.SpriteState)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.UI.SpriteState));
		bool o = obj.Equals(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
