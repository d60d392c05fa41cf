/*
 * Builds the Lua table "DG.Tweening.RotateMode", whose values scripts pass as the rotateMode
 * argument of AnimMgr.SpinTo. Each named entry pushes one enum value. IntToEnum converts a number,
 * and every function returns 1, the number of results Lua receives.
 */
using System;
using LuaInterface;
using DG.Tweening;

/// <summary>
/// Exposes DOTween's RotateMode enum to Lua. Each name maps to a function that pushes that enum value.
/// </summary>
public class DG_Tweening_RotateModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Fast", GetFast),
		new LuaMethod("FastBeyond360", GetFastBeyond360),
		new LuaMethod("WorldAxisAdd", GetWorldAxisAdd),
		new LuaMethod("LocalAxisAdd", GetLocalAxisAdd),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.RotateMode", typeof(RotateMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFast(IntPtr L)
	{
		LuaScriptMgr.Push(L, RotateMode.Fast);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFastBeyond360(IntPtr L)
	{
		LuaScriptMgr.Push(L, RotateMode.FastBeyond360);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorldAxisAdd(IntPtr L)
	{
		LuaScriptMgr.Push(L, RotateMode.WorldAxisAdd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLocalAxisAdd(IntPtr L)
	{
		LuaScriptMgr.Push(L, RotateMode.LocalAxisAdd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Truncation toward zero turns 3.5 into 3, and the cast to RotateMode does not check that
		// a member has that number.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		RotateMode o = (RotateMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
