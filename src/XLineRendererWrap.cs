/*
 * Exposes XLineRenderer to Lua scripts by registering a library of C# callbacks with LuaScriptMgr,
 * using MonoBehaviour as its base type. Register hands over two static tables built at type
 * initialization: regs for callable methods and fields for property-style access. When a script
 * reads or writes a listed field, the matching get_ or set_ callback resolves the receiver at
 * stack slot 1, raises a Lua error if it is null, then pushes the member's value or assigns it
 * from slot 3. OnDestroy forwards to the component, __eq compares two Unity objects, and New
 * always fails, so scripts cannot construct instances themselves.
 */
using System;
using LuaInterface;

public class XLineRendererWrap
{
	/// <summary>
	/// Lua-visible method table: each entry binds a script-side name to a static callback, and
	/// "__eq" is the metamethod Lua consults for == between two wrapped values.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("OnDestroy", OnDestroy),
		new LuaMethod("New", _CreateXLineRenderer),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Each entry pairs a script-side field name with a getter and a setter; the name strings here
	/// match the names used in each callback's error messages.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("mat", get_mat, set_mat),
		new LuaField("width", get_width, set_width),
		new LuaField("use_max_width", get_use_max_width, set_use_max_width),
		new LuaField("max_width", get_max_width, set_max_width),
		new LuaField("original_max_width", get_original_max_width, set_original_max_width),
		new LuaField("life_time", get_life_time, set_life_time),
		new LuaField("loop_count", get_loop_count, set_loop_count),
		new LuaField("use_tile", get_use_tile, set_use_tile),
		new LuaField("tile_size", get_tile_size, set_tile_size),
		new LuaField("sheet_y", get_sheet_y, set_sheet_y),
		new LuaField("sheet_fps", get_sheet_fps, set_sheet_fps),
		new LuaField("colors", get_colors, set_colors),
		new LuaField("test_replay", get_test_replay, set_test_replay),
		new LuaField("target", get_target, set_target),
	};

	/// <summary>
	/// Cached once so GetClassType can push the same Type object on every call.
	/// </summary>
	static Type classType = typeof(XLineRenderer);

	public static void Register(IntPtr L)
	{
		// Must run once for a given Lua state before any script touches XLineRenderer, since every
		// callback below is reachable only through the regs and fields tables passed here.
		LuaScriptMgr.RegisterLib(L, "XLineRenderer", typeof(XLineRenderer), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateXLineRenderer(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so any New call from a
		// script fails with this message; the return that follows only satisfies the C# signature.
		LuaDLL.luaL_error(L, "XLineRenderer class does not have a constructor function");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type, and the return value 1 tells Lua how many results were left on
		// the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}		

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mat(IntPtr L)
	{
		// Slot 1 holds the receiver being indexed; a non-null value of some other type makes the
		// cast throw InvalidCastException rather than reaching the null branch.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		// The error text depends on what slot 1 holds: a plain Lua table means the member name is
		// unknown on that table, anything else is reported as indexing nil. Because luaL_error
		// does not return, obj is never dereferenced while null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mat");
			else
				LuaDLL.luaL_error(L, "attempt to index mat on a nil value");
		}

		// Material is a Unity object, so the Unity-aware Push overload is used; the getter returns
		// 1 because it leaves exactly one value.
		LuaScriptMgr.Push(L, obj.mat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name width");
			else
				LuaDLL.luaL_error(L, "attempt to index width on a nil value");
		}

		// width is an AnimationCurve, which is pushed through PushObject as a general .NET object;
		// set_width reads it back with GetNetObject, so the two sides stay paired.
		LuaScriptMgr.PushObject(L, obj.width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_use_max_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name use_max_width");
			else
				LuaDLL.luaL_error(L, "attempt to index use_max_width on a nil value");
		}

		// Pushed as a Lua boolean; set_use_max_width reads it back with GetBoolean.
		LuaScriptMgr.Push(L, obj.use_max_width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_max_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name max_width");
			else
				LuaDLL.luaL_error(L, "attempt to index max_width on a nil value");
		}

		LuaScriptMgr.Push(L, obj.max_width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_original_max_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name original_max_width");
			else
				LuaDLL.luaL_error(L, "attempt to index original_max_width on a nil value");
		}

		// Read-only on the C# side here: the value is pushed as a number, and
		// set_original_max_width narrows the incoming double back to float.
		LuaScriptMgr.Push(L, obj.original_max_width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_life_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name life_time");
			else
				LuaDLL.luaL_error(L, "attempt to index life_time on a nil value");
		}

		LuaScriptMgr.Push(L, obj.life_time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loop_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loop_count");
			else
				LuaDLL.luaL_error(L, "attempt to index loop_count on a nil value");
		}

		// loop_count is an int, so Lua receives a whole number, but the setter accepts any Lua
		// number and truncates it.
		LuaScriptMgr.Push(L, obj.loop_count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_use_tile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name use_tile");
			else
				LuaDLL.luaL_error(L, "attempt to index use_tile on a nil value");
		}

		LuaScriptMgr.Push(L, obj.use_tile);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tile_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tile_size");
			else
				LuaDLL.luaL_error(L, "attempt to index tile_size on a nil value");
		}

		LuaScriptMgr.Push(L, obj.tile_size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sheet_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sheet_y");
			else
				LuaDLL.luaL_error(L, "attempt to index sheet_y on a nil value");
		}

		LuaScriptMgr.Push(L, obj.sheet_y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sheet_fps(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sheet_fps");
			else
				LuaDLL.luaL_error(L, "attempt to index sheet_fps on a nil value");
		}

		LuaScriptMgr.Push(L, obj.sheet_fps);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_colors(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name colors");
			else
				LuaDLL.luaL_error(L, "attempt to index colors on a nil value");
		}

		// colors is an array, so PushArray is used instead of Push; set_colors reads the value
		// back through GetArrayObject<Color>, keeping both directions on the array path.
		LuaScriptMgr.PushArray(L, obj.colors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_test_replay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name test_replay");
			else
				LuaDLL.luaL_error(L, "attempt to index test_replay on a nil value");
		}

		LuaScriptMgr.Push(L, obj.test_replay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name target");
			else
				LuaDLL.luaL_error(L, "attempt to index target on a nil value");
		}

		// Transform is a Unity object, pushed with the same overload family as mat.
		LuaScriptMgr.Push(L, obj.target);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mat(IntPtr L)
	{
		// Setters use the same receiver check as the getters; for an assignment such as
		// r.max_width = 2.5 the stack is [r, "max_width", 2.5], which is why the new value is read
		// from slot 3 rather than slot 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mat");
			else
				LuaDLL.luaL_error(L, "attempt to index mat on a nil value");
		}

		// GetUnityObject is given the expected Material type so the value in slot 3 is fetched as
		// that Unity type before the cast.
		obj.mat = (UnityEngine.Material)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Material));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name width");
			else
				LuaDLL.luaL_error(L, "attempt to index width on a nil value");
		}

		// AnimationCurve is fetched as a general .NET object from slot 3, matching how get_width
		// pushes it with PushObject.
		obj.width = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.AnimationCurve));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_use_max_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name use_max_width");
			else
				LuaDLL.luaL_error(L, "attempt to index use_max_width on a nil value");
		}

		// The Lua value in slot 3 is read as a C# bool.
		obj.use_max_width = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_max_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name max_width");
			else
				LuaDLL.luaL_error(L, "attempt to index max_width on a nil value");
		}

		// Lua numbers arrive as double and are narrowed to float: 2.5 is stored exactly, while 0.1
		// becomes the nearest float value.
		obj.max_width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_original_max_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name original_max_width");
			else
				LuaDLL.luaL_error(L, "attempt to index original_max_width on a nil value");
		}

		// Same double-to-float narrowing as max_width; assigning here does not touch max_width
		// itself.
		obj.original_max_width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_life_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name life_time");
			else
				LuaDLL.luaL_error(L, "attempt to index life_time on a nil value");
		}

		// Narrowed from double to float before assignment, like the other float fields.
		obj.life_time = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loop_count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loop_count");
			else
				LuaDLL.luaL_error(L, "attempt to index loop_count on a nil value");
		}

		// The double-to-int cast truncates toward zero, so 3.9 stores 3 and -1.5 stores -1.
		obj.loop_count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_use_tile(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name use_tile");
			else
				LuaDLL.luaL_error(L, "attempt to index use_tile on a nil value");
		}

		obj.use_tile = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tile_size(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tile_size");
			else
				LuaDLL.luaL_error(L, "attempt to index tile_size on a nil value");
		}

		// tile_size is stored as float after narrowing the Lua number.
		obj.tile_size = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sheet_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sheet_y");
			else
				LuaDLL.luaL_error(L, "attempt to index sheet_y on a nil value");
		}

		// Truncates like loop_count, so a script passing 2.7 sets sheet_y to 2.
		obj.sheet_y = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sheet_fps(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sheet_fps");
			else
				LuaDLL.luaL_error(L, "attempt to index sheet_fps on a nil value");
		}

		// sheet_fps keeps its fraction, so 12.5 stays 12.5 after narrowing to float.
		obj.sheet_fps = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_colors(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name colors");
			else
				LuaDLL.luaL_error(L, "attempt to index colors on a nil value");
		}

		// The value in slot 3 is converted into a Color array through GetArrayObject<Color> before
		// assignment.
		obj.colors = LuaScriptMgr.GetArrayObject<UnityEngine.Color>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_test_replay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name test_replay");
			else
				LuaDLL.luaL_error(L, "attempt to index test_replay on a nil value");
		}

		// Read from slot 3 as a C# bool, like the other boolean fields.
		obj.test_replay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_target(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XLineRenderer obj = (XLineRenderer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name target");
			else
				LuaDLL.luaL_error(L, "attempt to index target on a nil value");
		}

		// Fetched as a Transform from slot 3 in the same way set_mat fetches its Material.
		obj.target = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		// Exactly one argument is required, the receiver passed by r:OnDestroy(); any other count
		// fails before the component is looked up.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf resolves slot 1 as the receiver, using the "XLineRenderer" name for
		// its own error reporting.
		XLineRenderer obj = (XLineRenderer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XLineRenderer");
		obj.OnDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua invokes __eq with the two operands in slots 1 and 2, and the count check rejects any
		// other call shape.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-casts turn any non-Unity value into null, so two such operands compare equal
		// here.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object's overloaded == compares the objects in Unity's terms rather than by
		// plain C# reference equality.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
