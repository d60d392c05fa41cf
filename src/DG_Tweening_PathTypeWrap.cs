using System;
using LuaInterface;
using DG.Tweening;

/// <summary>
/// Exposes DOTween's PathType enum to Lua. Each name maps to a function that pushes that enum value.
/// </summary>
public class DG_Tweening_PathTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Linear", GetLinear),
		new LuaMethod("CatmullRom", GetCatmullRom),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.PathType", typeof(PathType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLinear(IntPtr L)
	{
		LuaScriptMgr.Push(L, PathType.Linear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCatmullRom(IntPtr L)
	{
		LuaScriptMgr.Push(L, PathType.CatmullRom);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		PathType o = (PathType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
