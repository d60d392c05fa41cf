/*
 * Builds the Lua table "DG.Tweening.PathMode" for the pathMode argument of AnimMgr.MovePath. Each
 * named entry is a function that pushes one value. IntToEnum turns a number from Lua into the
 * enum. Each function returns 1, the count of values left on the Lua stack.
 */
using System;
using LuaInterface;
using DG.Tweening;

/// <summary>
/// Exposes DOTween's PathMode enum to Lua. Each name maps to a function that pushes that enum value.
/// </summary>
public class DG_Tweening_PathModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Ignore", GetIgnore),
		new LuaMethod("Full3D", GetFull3D),
		new LuaMethod("TopDown2D", GetTopDown2D),
		new LuaMethod("Sidescroller2D", GetSidescroller2D),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.PathMode", typeof(PathMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIgnore(IntPtr L)
	{
		LuaScriptMgr.Push(L, PathMode.Ignore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFull3D(IntPtr L)
	{
		LuaScriptMgr.Push(L, PathMode.Full3D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTopDown2D(IntPtr L)
	{
		LuaScriptMgr.Push(L, PathMode.TopDown2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSidescroller2D(IntPtr L)
	{
		LuaScriptMgr.Push(L, PathMode.Sidescroller2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The double from Lua is truncated, so 1.9 becomes 1. It is then cast to PathMode whether
		// or not a member has that number.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		PathMode o = (PathMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
