/*
 * Exposes the UIDepth component to Lua scripts. Register builds a method table and a table for the
 * order and isUI properties, then hands both to LuaScriptMgr.RegisterLib under the name "UIDepth",
 * with MonoBehaviour as the base type. Each callback reads its arguments from the Lua stack, acts
 * on the UIDepth object in slot 1, and returns how many results it pushed. Scripts cannot
 * construct a UIDepth, because New only raises an error.
 */
using System;
using LuaInterface;
using Object = UnityEngine.Object;

public class UIDepthWrap
{
	private static Type classType = typeof(UIDepth);

	public UIDepthWrap()
	{
	}

	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("SetSortingOrder", SetSortingOrder),
			new LuaMethod("New", _CreateUIDepth),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("order", get_order, set_order),
			new LuaField("isUI", get_isUI, set_isUI)
		};
		LuaScriptMgr.RegisterLib(L, "UIDepth", typeof(UIDepth), array, array2, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIDepth(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UIDepth class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIDepthWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_order(IntPtr L)
	{
		// A null object is reported as an error whose wording depends on the Lua type in slot 1: a
		// table gets "unknown member name", and any other value gets the nil-index message.
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDepth uidepth = (UIDepth)luaobject;
		if (uidepth == null)
		{
			LuaTypes luatypes = LuaDLL.lua_type(L, 1);
			if (luatypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name order");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index order on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uidepth.order);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isUI(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDepth uidepth = (UIDepth)luaobject;
		if (uidepth == null)
		{
			LuaTypes luatypes = LuaDLL.lua_type(L, 1);
			if (luatypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isUI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isUI on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uidepth.isUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_order(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDepth uidepth = (UIDepth)luaobject;
		if (uidepth == null)
		{
			LuaTypes luatypes = LuaDLL.lua_type(L, 1);
			if (luatypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name order");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index order on a nil value");
			}
		}
		// The setter takes the object from slot 1 and the new value from slot 3, and casts the
		// number to int, so 2.9 becomes 2.
		uidepth.order = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isUI(IntPtr L)
	{
		object luaobject = LuaScriptMgr.GetLuaObject(L, 1);
		UIDepth uidepth = (UIDepth)luaobject;
		if (uidepth == null)
		{
			LuaTypes luatypes = LuaDLL.lua_type(L, 1);
			if (luatypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isUI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isUI on a nil value");
			}
		}
		// This uses the same slot layout as set_order, but the value is read as a Lua boolean.
		uidepth.isUI = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSortingOrder(IntPtr L)
	{
		// Exactly two arguments are accepted: the UIDepth itself and the sort order, which is
		// truncated to int before SetSortingOrder is called.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIDepth uidepth = (UIDepth)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIDepth");
		int sortOrder = (int)LuaScriptMgr.GetNumber(L, 2);
		uidepth.SetSortingOrder(sortOrder);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Operands that are not a UnityEngine.Object become null through the as casts. The
		// comparison then uses UnityEngine.Object's equality operator rather than plain reference
		// equality.
		Object @object = LuaScriptMgr.GetLuaObject(L, 1) as Object;
		Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as Object;
		bool flag = @object == object2;
		LuaScriptMgr.Push(L, flag);
		return 1;
	}
}
