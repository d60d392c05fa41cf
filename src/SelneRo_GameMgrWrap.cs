/*
 * Exposes SelneRo.GameMgr to Lua through static callbacks. Native Lua calls each one with a state
 * pointer; the callback reads its arguments from numbered stack slots and returns how many results
 * it pushed. Register hands LuaScriptMgr.RegisterLib two name tables: one of methods and
 * metamethods, and one of field names, each paired with a getter and a setter. Every instance
 * accessor follows the same steps: resolve slot 1 to a GameMgr, raise a Lua error if that yields
 * nothing, then either push the field or assign it from slot 3. Only instance is static. GotoState
 * acts on a GameMgr in slot 1, FindChildTransformRecursively calls a static helper, and __eq
 * compares two Unity objects.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state apart from the cached classType. Every callback is static and gets all it needs
/// through the Lua state pointer, so no callback depends on another having run first.
/// </summary>
public class SelneRo_GameMgrWrap
{
	/// <summary>
	/// Register and every callback are static, so no instance is needed to publish or call them,
	/// and this constructor sets up nothing.
	/// </summary>
	public SelneRo_GameMgrWrap()
	{
	}

	/// <summary>
	/// Publishes SelneRo.GameMgr to Lua under the name "SelneRo.GameMgr", with MonoBehaviour as its
	/// base. Every Lua-visible method and field must be listed in the two tables below. A wrapper
	/// that is written but not listed cannot be reached from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-side name with its callback. "New" maps to a callback that only
		// raises an error, and "GetClassType" returns the cached reflected type. "__eq" is a Lua
		// metamethod name, so == between two wrapped values goes to Lua_Eq instead of Lua's
		// default identity test.
		LuaMethod[] methods = new LuaMethod[]{new LuaMethod("GotoState", GotoState), new LuaMethod("FindChildTransformRecursively", FindChildTransformRecursively), new LuaMethod("New", _CreateSelneRo_GameMgr), new LuaMethod("GetClassType", GetClassType), new LuaMethod("__eq", Lua_Eq)};
		// Each LuaField ties one name to a getter and a setter. Only the position inside the same
		// LuaField links the string to its callbacks, so a mistyped name or a swapped accessor
		// surfaces only when Lua code uses it. All forty names listed here have both accessors,
		// which makes every one of them readable and writable from Lua.
		LuaField[] fields = new LuaField[]{new LuaField("instance", get_instance, set_instance), new LuaField("wait_for_set_screen", get_wait_for_set_screen, set_wait_for_set_screen), new LuaField("out_log", get_out_log, set_out_log), new LuaField("lua_mgr", get_lua_mgr, set_lua_mgr), new LuaField("bundle_mgr", get_bundle_mgr, set_bundle_mgr), new LuaField("listener_mgr", get_listener_mgr, set_listener_mgr), new LuaField("debug_mgr", get_debug_mgr, set_debug_mgr), new LuaField("audio_mixer", get_audio_mixer, set_audio_mixer), new LuaField("effect_mgr", get_effect_mgr, set_effect_mgr), new LuaField("move_mgr", get_move_mgr, set_move_mgr), new LuaField("anim_mgr", get_anim_mgr, set_anim_mgr), new LuaField("iap", get_iap, set_iap), new LuaField("is_lua_downloaded", get_is_lua_downloaded, set_is_lua_downloaded), new LuaField("state", get_state, set_state), new LuaField("next_state", get_next_state, set_next_state), new LuaField("app_config", get_app_config, set_app_config), new LuaField("force_update_lua", get_force_update_lua, set_force_update_lua), new LuaField("force_update_bundle", get_force_update_bundle, set_force_update_bundle), new LuaField("need_update_lua", get_need_update_lua, set_need_update_lua), new LuaField("need_update_bundle", get_need_update_bundle, set_need_update_bundle), new LuaField("stream_path", get_stream_path, set_stream_path), new LuaField("download_url", get_download_url, set_download_url), new LuaField("lua_path", get_lua_path, set_lua_path), new LuaField("lua_source_path", get_lua_source_path, set_lua_source_path), new LuaField("lua_download_path", get_lua_download_path, set_lua_download_path), new LuaField("lua_stream_path", get_lua_stream_path, set_lua_stream_path), new LuaField("bundle_path", get_bundle_path, set_bundle_path), new LuaField("bundle_download_path", get_bundle_download_path, set_bundle_download_path), new LuaField("bundle_stream_path", get_bundle_stream_path, set_bundle_stream_path), new LuaField("svn_app_version_download_path", get_svn_app_version_download_path, set_svn_app_version_download_path), new LuaField("app_version", get_app_version, set_app_version), new LuaField("svn_app_version", get_svn_app_version, set_svn_app_version), new LuaField("server_maintain_info", get_server_maintain_info, set_server_maintain_info), new LuaField("product_name", get_product_name, set_product_name), new LuaField("updater_version", get_updater_version, set_updater_version), new LuaField("lua_version", get_lua_version, set_lua_version), new LuaField("bundle_version", get_bundle_version, set_bundle_version), new LuaField("sdk_info", get_sdk_info, set_sdk_info), new LuaField("game_mgr_data", get_game_mgr_data, set_game_mgr_data), new LuaField("translation", get_translation, set_translation)};
		// The library name is the dotted path Lua code uses to reach these members. The first Type
		// is the same one classType caches, and MonoBehaviour is given as the base type this
		// library is registered under.
		LuaScriptMgr.RegisterLib(L, "SelneRo.GameMgr", typeof(SelneRo.GameMgr), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction that native Lua can call. Such methods
	/// must stay static, take the state pointer, and return the number of values they left on the
	/// stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSelneRo_GameMgr(IntPtr L)
	{
		// Raises a Lua error for any New(...) call. A MonoBehaviour is not meant to be built with
		// new, so Lua code reaches existing managers through the instance field or through values
		// other callbacks push. luaL_error does not return normally, so the return below only
		// satisfies the C# signature.
		LuaDLL.luaL_error(L, "SelneRo.GameMgr class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType instead of evaluating typeof on each call. Returning
		// 1 tells Lua that exactly one value was pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_instance(IntPtr L)
	{
		// instance is static, so slot 1 is neither read nor checked. Reading the field through any
		// GameMgr value or through the library table gives the same reference, and the call
		// returns one result.
		LuaScriptMgr.Push(L, SelneRo.GameMgr.instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_wait_for_set_screen(IntPtr L)
	{
		// Slot 1 holds the receiver of the field access, and GetLuaObject maps it back to its C#
		// object. If slot 1 maps to no object, o is null and the check below reports it. If it
		// maps to a C# object of some other type, the cast throws InvalidCastException before the
		// null check is reached.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		// Without this guard, the field read below would throw NullReferenceException inside a
		// native callback instead of giving Lua a readable error.
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			// The message depends on slot 1's Lua type. A table there is reported as an unknown
			// member, and anything else (nil, a number, a string) as indexing nil. For example,
			// reading t.wait_for_set_screen, where t is a plain Lua table, raises "unknown member
			// name wait_for_set_screen".
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name wait_for_set_screen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index wait_for_set_screen on a nil value");
			}
		}
		// luaL_error raises a Lua error and does not return normally, so this line runs only when
		// gameMgr is non-null. Returning 1 hands the single pushed value back as the result of the
		// field read.
		LuaScriptMgr.Push(L, gameMgr.wait_for_set_screen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_out_log(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name out_log");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index out_log on a nil value");
			}
		}
		// Pushed through Push. set_out_log reads the value back with GetUnityObject typed as
		// OutLog, so only an OutLog can be stored through Lua.
		LuaScriptMgr.Push(L, gameMgr.out_log);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lua_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_mgr on a nil value");
			}
		}
		// lua_mgr goes out through PushObject rather than Push, and set_lua_mgr reads it back
		// through GetNetObject. iap, game_mgr_data and translation use the same
		// PushObject/GetNetObject pairing, while the Unity-object fields use Push with
		// GetUnityObject. Keep both sides in step if a field's type changes.
		LuaScriptMgr.PushObject(L, gameMgr.lua_mgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bundle_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_mgr on a nil value");
			}
		}
		// Unlike lua_mgr, bundle_mgr goes through Push, and its setter reads it back with
		// GetUnityObject typed as BundleMgr.
		LuaScriptMgr.Push(L, gameMgr.bundle_mgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_listener_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listener_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listener_mgr on a nil value");
			}
		}
		// Pushed with Push; set_listener_mgr accepts only a ListenerMgr in slot 3.
		LuaScriptMgr.Push(L, gameMgr.listener_mgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_debug_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name debug_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index debug_mgr on a nil value");
			}
		}
		// The matching setter names the type with its namespace, SelneRo.DebugMgr, when it asks
		// GetUnityObject for the value.
		LuaScriptMgr.Push(L, gameMgr.debug_mgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_audio_mixer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audio_mixer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audio_mixer on a nil value");
			}
		}
		// Pushed with Push. Assigning it from Lua requires a UnityEngine.Audio.AudioMixer in slot
		// 3, because set_audio_mixer asks GetUnityObject for exactly that type.
		LuaScriptMgr.Push(L, gameMgr.audio_mixer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_effect_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effect_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effect_mgr on a nil value");
			}
		}
		// Pushed with Push; writes go through GetUnityObject typed as EffectMgr.
		LuaScriptMgr.Push(L, gameMgr.effect_mgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_move_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name move_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index move_mgr on a nil value");
			}
		}
		// Pushed with Push; writes go through GetUnityObject typed as MoveMgr.
		LuaScriptMgr.Push(L, gameMgr.move_mgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_anim_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name anim_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index anim_mgr on a nil value");
			}
		}
		// Pushed with Push; writes go through GetUnityObject typed as AnimMgr.
		LuaScriptMgr.Push(L, gameMgr.anim_mgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name iap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index iap on a nil value");
			}
		}
		// iap uses PushObject, pairing with the GetNetObject read in set_iap, as lua_mgr does.
		LuaScriptMgr.PushObject(L, gameMgr.iap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_is_lua_downloaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name is_lua_downloaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index is_lua_downloaded on a nil value");
			}
		}
		// A flag: set_is_lua_downloaded stores it from GetBoolean on slot 3.
		LuaScriptMgr.Push(L, gameMgr.is_lua_downloaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}
		// Read back as a number. Values written from Lua pass through set_state's int cast, so
		// writing 2.9 makes this getter return 2.
		LuaScriptMgr.Push(L, gameMgr.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_next_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name next_state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index next_state on a nil value");
			}
		}
		// The same round trip as state applies: set_next_state truncates toward zero, so -1.5
		// reads back as -1.
		LuaScriptMgr.Push(L, gameMgr.next_state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_app_config(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name app_config");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index app_config on a nil value");
			}
		}
		// Pushed with Push; set_app_config accepts only a UnityEngine.TextAsset.
		LuaScriptMgr.Push(L, gameMgr.app_config);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_force_update_lua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name force_update_lua");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index force_update_lua on a nil value");
			}
		}
		// A flag stored by set_force_update_lua from GetBoolean.
		LuaScriptMgr.Push(L, gameMgr.force_update_lua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_force_update_bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name force_update_bundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index force_update_bundle on a nil value");
			}
		}
		// A flag stored by set_force_update_bundle from GetBoolean.
		LuaScriptMgr.Push(L, gameMgr.force_update_bundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_need_update_lua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name need_update_lua");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index need_update_lua on a nil value");
			}
		}
		// A flag stored by set_need_update_lua from GetBoolean.
		LuaScriptMgr.Push(L, gameMgr.need_update_lua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_need_update_bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name need_update_bundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index need_update_bundle on a nil value");
			}
		}
		// A flag stored by set_need_update_bundle from GetBoolean.
		LuaScriptMgr.Push(L, gameMgr.need_update_bundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stream_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name stream_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index stream_path on a nil value");
			}
		}
		// A string field; set_stream_path stores whatever GetString returns for slot 3, with no
		// path checks in this wrapper.
		LuaScriptMgr.Push(L, gameMgr.stream_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_download_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name download_url");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index download_url on a nil value");
			}
		}
		// A string field written by set_download_url through GetString, with no format check here.
		LuaScriptMgr.Push(L, gameMgr.download_url);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lua_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_path on a nil value");
			}
		}
		// lua_path, lua_source_path, lua_download_path and lua_stream_path are plain strings that
		// this wrapper only copies in and out. Nothing here keeps them consistent with each other.
		LuaScriptMgr.Push(L, gameMgr.lua_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lua_source_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_source_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_source_path on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.lua_source_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lua_download_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_download_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_download_path on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.lua_download_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lua_stream_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_stream_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_stream_path on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.lua_stream_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bundle_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_path on a nil value");
			}
		}
		// bundle_path and its download and stream variants are likewise plain strings, copied
		// without any check in either direction.
		LuaScriptMgr.Push(L, gameMgr.bundle_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bundle_download_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_download_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_download_path on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.bundle_download_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bundle_stream_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_stream_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_stream_path on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.bundle_stream_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_svn_app_version_download_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name svn_app_version_download_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index svn_app_version_download_path on a nil value");
			}
		}
		// A string field; set_svn_app_version_download_path writes it from GetString.
		LuaScriptMgr.Push(L, gameMgr.svn_app_version_download_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_app_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name app_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index app_version on a nil value");
			}
		}
		// app_version and svn_app_version are set from GetString, while updater_version,
		// lua_version and bundle_version are set from GetNumber. Lua therefore gets strings for
		// the first two and numbers for the last three. Lua's < raises an error when it is given a
		// string and a number, so comparing across the two groups needs a conversion first.
		LuaScriptMgr.Push(L, gameMgr.app_version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_svn_app_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name svn_app_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index svn_app_version on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.svn_app_version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_server_maintain_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name server_maintain_info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index server_maintain_info on a nil value");
			}
		}
		// A string field; set_server_maintain_info writes it from GetString.
		LuaScriptMgr.Push(L, gameMgr.server_maintain_info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_product_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name product_name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index product_name on a nil value");
			}
		}
		// A string field; set_product_name writes it from GetString.
		LuaScriptMgr.Push(L, gameMgr.product_name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_updater_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updater_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updater_version on a nil value");
			}
		}
		// A numeric field; set_updater_version stores slot 3 without the int cast used for state.
		LuaScriptMgr.Push(L, gameMgr.updater_version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lua_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_version on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.lua_version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bundle_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_version on a nil value");
			}
		}
		LuaScriptMgr.Push(L, gameMgr.bundle_version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sdk_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sdk_info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sdk_info on a nil value");
			}
		}
		// A string field; set_sdk_info writes it from GetString.
		LuaScriptMgr.Push(L, gameMgr.sdk_info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_game_mgr_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name game_mgr_data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index game_mgr_data on a nil value");
			}
		}
		// The dictionary is pushed with PushObject as a C# object, not converted into a Lua table
		// in this getter. set_game_mgr_data reads it back with GetNetObject.
		LuaScriptMgr.PushObject(L, gameMgr.game_mgr_data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_translation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name translation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index translation on a nil value");
			}
		}
		// Like game_mgr_data, this goes out through PushObject, and set_translation reads it back
		// through GetNetObject as Dictionary<string, string>.
		LuaScriptMgr.PushObject(L, gameMgr.translation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_instance(IntPtr L)
	{
		// This is a static setter, so slot 1 is ignored and no receiver check runs. Assigning
		// instance through any GameMgr value, or through the library, replaces the one static
		// reference that every get_instance call returns. Slot 3 must resolve to a GameMgr through
		// GetUnityObject.
		SelneRo.GameMgr.instance = (SelneRo.GameMgr)LuaScriptMgr.GetUnityObject(L, 3, typeof(SelneRo.GameMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_wait_for_set_screen(IntPtr L)
	{
		// Setters repeat the getters' receiver check on slot 1 and then read the new value from
		// slot 3; slot 2 is never read. Returning 0 tells Lua that the assignment pushed no
		// results.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name wait_for_set_screen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index wait_for_set_screen on a nil value");
			}
		}
		// Slot 3 is read as a boolean, which becomes the new flag value.
		gameMgr.wait_for_set_screen = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_out_log(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name out_log");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index out_log on a nil value");
			}
		}
		// GetUnityObject is asked for OutLog, and the cast that follows requires that type.
		gameMgr.out_log = (OutLog)LuaScriptMgr.GetUnityObject(L, 3, typeof(OutLog));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lua_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_mgr on a nil value");
			}
		}
		// Read through GetNetObject, not GetUnityObject, which matches the PushObject call in
		// get_lua_mgr.
		gameMgr.lua_mgr = (LuaScriptMgr)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaScriptMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bundle_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_mgr on a nil value");
			}
		}
		// The requested type must stay BundleMgr for the cast on this line to succeed.
		gameMgr.bundle_mgr = (BundleMgr)LuaScriptMgr.GetUnityObject(L, 3, typeof(BundleMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_listener_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listener_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listener_mgr on a nil value");
			}
		}
		// Slot 3 must resolve to a ListenerMgr through GetUnityObject.
		gameMgr.listener_mgr = (ListenerMgr)LuaScriptMgr.GetUnityObject(L, 3, typeof(ListenerMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_debug_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name debug_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index debug_mgr on a nil value");
			}
		}
		// Slot 3 must resolve to a SelneRo.DebugMgr through GetUnityObject.
		gameMgr.debug_mgr = (SelneRo.DebugMgr)LuaScriptMgr.GetUnityObject(L, 3, typeof(SelneRo.DebugMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_audio_mixer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audio_mixer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audio_mixer on a nil value");
			}
		}
		// Slot 3 must resolve to a UnityEngine.Audio.AudioMixer; any other Unity object fails the
		// requested type.
		gameMgr.audio_mixer = (UnityEngine.Audio.AudioMixer)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Audio.AudioMixer));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_effect_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name effect_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index effect_mgr on a nil value");
			}
		}
		// Slot 3 must resolve to an EffectMgr through GetUnityObject.
		gameMgr.effect_mgr = (EffectMgr)LuaScriptMgr.GetUnityObject(L, 3, typeof(EffectMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_move_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name move_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index move_mgr on a nil value");
			}
		}
		// Slot 3 must resolve to a MoveMgr through GetUnityObject.
		gameMgr.move_mgr = (MoveMgr)LuaScriptMgr.GetUnityObject(L, 3, typeof(MoveMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_anim_mgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name anim_mgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index anim_mgr on a nil value");
			}
		}
		// Slot 3 must resolve to an AnimMgr through GetUnityObject.
		gameMgr.anim_mgr = (AnimMgr)LuaScriptMgr.GetUnityObject(L, 3, typeof(AnimMgr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name iap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index iap on a nil value");
			}
		}
		// Read through GetNetObject with the namespaced type SelneRo.IAP, which pairs with the
		// PushObject call in get_iap.
		gameMgr.iap = (SelneRo.IAP)LuaScriptMgr.GetNetObject(L, 3, typeof(SelneRo.IAP));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_is_lua_downloaded(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name is_lua_downloaded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index is_lua_downloaded on a nil value");
			}
		}
		// Slot 3 is read as a boolean, which becomes the new value of is_lua_downloaded.
		gameMgr.is_lua_downloaded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}
		// The C# cast from the Lua number to int truncates toward zero, so 3.7 stores 3 and -0.5
		// stores 0. Under C#'s default unchecked conversion, NaN or a number outside int's range
		// produces an unspecified int.
		gameMgr.state = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_next_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name next_state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index next_state on a nil value");
			}
		}
		// This applies the same truncation as state, so 1.99 stores 1. The line only stores the
		// number and calls nothing else on gameMgr.
		gameMgr.next_state = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_app_config(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name app_config");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index app_config on a nil value");
			}
		}
		// Slot 3 must resolve to a UnityEngine.TextAsset, the type requested and cast to here.
		gameMgr.app_config = (UnityEngine.TextAsset)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.TextAsset));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_force_update_lua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name force_update_lua");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index force_update_lua on a nil value");
			}
		}
		// Slot 3 is read as a boolean, which becomes the new value of force_update_lua.
		gameMgr.force_update_lua = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_force_update_bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name force_update_bundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index force_update_bundle on a nil value");
			}
		}
		// Slot 3 is read as a boolean, which becomes the new value of force_update_bundle.
		gameMgr.force_update_bundle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_need_update_lua(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name need_update_lua");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index need_update_lua on a nil value");
			}
		}
		// Slot 3 is read as a boolean, which becomes the new value of need_update_lua.
		gameMgr.need_update_lua = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_need_update_bundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name need_update_bundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index need_update_bundle on a nil value");
			}
		}
		// Slot 3 is read as a boolean, which becomes the new value of need_update_bundle.
		gameMgr.need_update_bundle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stream_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name stream_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index stream_path on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new stream_path, with no check
		// here.
		gameMgr.stream_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_download_url(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name download_url");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index download_url on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new download_url, with no check
		// here.
		gameMgr.download_url = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lua_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_path on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new lua_path; the other lua_*
		// paths are left unchanged.
		gameMgr.lua_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lua_source_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_source_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_source_path on a nil value");
			}
		}
		gameMgr.lua_source_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lua_download_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_download_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_download_path on a nil value");
			}
		}
		gameMgr.lua_download_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lua_stream_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_stream_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_stream_path on a nil value");
			}
		}
		gameMgr.lua_stream_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bundle_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_path on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new bundle_path; the download and
		// stream variants are left unchanged.
		gameMgr.bundle_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bundle_download_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_download_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_download_path on a nil value");
			}
		}
		gameMgr.bundle_download_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bundle_stream_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_stream_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_stream_path on a nil value");
			}
		}
		gameMgr.bundle_stream_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_svn_app_version_download_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name svn_app_version_download_path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index svn_app_version_download_path on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new svn_app_version_download_path.
		gameMgr.svn_app_version_download_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_app_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name app_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index app_version on a nil value");
			}
		}
		// Stored as a string, so a version written from Lua keeps its text form, for example
		// "1.2.10", rather than becoming a number.
		gameMgr.app_version = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_svn_app_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name svn_app_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index svn_app_version on a nil value");
			}
		}
		gameMgr.svn_app_version = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_server_maintain_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name server_maintain_info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index server_maintain_info on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new server_maintain_info.
		gameMgr.server_maintain_info = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_product_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name product_name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index product_name on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new product_name.
		gameMgr.product_name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_updater_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updater_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updater_version on a nil value");
			}
		}
		// The value is assigned without the int cast used for state, so no truncation happens
		// here.
		gameMgr.updater_version = LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lua_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name lua_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index lua_version on a nil value");
			}
		}
		// As with updater_version, the number from slot 3 is stored without an int cast.
		gameMgr.lua_version = LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bundle_version(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle_version");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle_version on a nil value");
			}
		}
		// As with updater_version, the number from slot 3 is stored without an int cast.
		gameMgr.bundle_version = LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sdk_info(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sdk_info");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sdk_info on a nil value");
			}
		}
		// Whatever GetString yields for slot 3 is stored as the new sdk_info.
		gameMgr.sdk_info = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_game_mgr_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name game_mgr_data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index game_mgr_data on a nil value");
			}
		}
		// GetNetObject is asked for exactly Dictionary<string, object>, and the cast that follows
		// requires that type. A dictionary of any other type in slot 3 therefore makes the cast
		// throw instead of being stored.
		gameMgr.game_mgr_data = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, object>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_translation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)o;
		if (gameMgr == null)
		{
			LuaTypes lt;
			lt = LuaDLL.lua_type(L, 1);
			if (lt == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name translation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index translation on a nil value");
			}
		}
		// The cast requires Dictionary<string, string>, so a Dictionary<string, object> such as
		// game_mgr_data cannot be assigned here.
		gameMgr.translation = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, string>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GotoState(IntPtr L)
	{
		// Two slots are required: the GameMgr receiver and the target state. Lua must therefore
		// call it with a colon, as mgr:GotoState(n); mgr.GotoState(n) supplies one argument
		// instead of two.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The receiver is resolved by the type name, which matches the library name passed to
		// RegisterLib.
		SelneRo.GameMgr gameMgr = (SelneRo.GameMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.GameMgr");
		// The state is truncated like set_state, so GotoState(4.8) passes 4 and GotoState(-0.9)
		// passes 0.
		int state = (int)LuaScriptMgr.GetNumber(L, 2);
		// This call returns nothing to Lua, so the callback returns 0 results.
		gameMgr.GotoState(state);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindChildTransformRecursively(IntPtr L)
	{
		// This helper is static and takes no receiver, so it is called with a dot. Slot 1 is the
		// child name and slot 2 the Transform to search under, for example
		// SelneRo.GameMgr.FindChildTransformRecursively("Panel", root).
		LuaScriptMgr.CheckArgsCount(L, 2);
		string name = LuaScriptMgr.GetLuaString(L, 1);
		// The search root must resolve to a UnityEngine.Transform through GetUnityObject.
		UnityEngine.Transform trans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		UnityEngine.Transform o = SelneRo.GameMgr.FindChildTransformRecursively(name, trans);
		// Whatever Transform the static helper returns is pushed as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// as turns any value that is not a UnityEngine.Object into null instead of throwing, so
		// operands of other types reach the comparison rather than raising an error.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, which compares the underlying engine objects and treats
		// a destroyed object as equal to null. As a result, two operands that both fail the as
		// cast compare equal, and so does a destroyed object compared with a non-Unity value.
		bool o = arg0 == arg1;
		// The comparison result goes back to Lua as a boolean, the single value the __eq
		// metamethod returns.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Initialised once for the class and returned by GetClassType; it names the same type that
	/// Register passes to RegisterLib.
	/// </summary>
	private static Type classType = typeof(SelneRo.GameMgr);
}
