/*
 * Builds the Lua table "DG.Tweening.Ease", whose entries are functions that each push one easing
 * value. Only four names are listed; any other Ease value must come through IntToEnum with its
 * number. Every function returns 1, the count of values it leaves for Lua.
 */
using System;
using LuaInterface;
using DG.Tweening;

/// <summary>
/// Exposes DOTween's Ease enum to Lua. Each name maps to a function that pushes that enum value.
/// </summary>
public class DG_Tweening_EaseWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Linear", GetLinear),
		new LuaMethod("InQuad", GetInQuad),
		new LuaMethod("OutQuad", GetOutQuad),
		new LuaMethod("InOutQuad", GetInOutQuad),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.Ease", typeof(Ease), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLinear(IntPtr L)
	{
		LuaScriptMgr.Push(L, Ease.Linear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, Ease.InQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOutQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, Ease.OutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInOutQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, Ease.InOutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives a double, and the cast truncates it, so 2.7 becomes 2. The number is
		// cast to Ease without a check.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		Ease o = (Ease)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
