/// <summary>
/// Binds EffectMgr components to Lua under the name EffectMgr. Register collects eight callable
/// functions and getter/setter pairs for the effects and effect_pool dictionaries, then registers
/// them with MonoBehaviour as the base type. Every callback takes the component from Lua stack slot
/// 1 and converts the remaining slots to .NET values. It then invokes the EffectMgr member of the
/// same name and returns the number of values it pushed. Creating, deactivating and destroying
/// effects and clearing the pool all happen on the component; the wrapper keeps no state besides
/// the cached type.
/// </summary>
public class EffectMgrWrap
{
	public static void Register(System.IntPtr L)
	{
		// Entries 5 to 7 are the Lua-facing constructor, type query and equality metamethod; the
		// others map onto EffectMgr methods of the same name.
		LuaMethod[] methods = new LuaMethod[8];
		methods[0] = new LuaMethod("CreateEffect", (LuaInterface.LuaCSFunction)CreateEffect);
		methods[1] = new LuaMethod("DeactiveEffect", (LuaInterface.LuaCSFunction)DeactiveEffect);
		methods[2] = new LuaMethod("DestroyEffect", (LuaInterface.LuaCSFunction)DestroyEffect);
		methods[3] = new LuaMethod("CleanPool", (LuaInterface.LuaCSFunction)CleanPool);
		methods[4] = new LuaMethod("DebugInfo", (LuaInterface.LuaCSFunction)DebugInfo);
		methods[5] = new LuaMethod("New", (LuaInterface.LuaCSFunction)_CreateEffectMgr);
		methods[6] = new LuaMethod("GetClassType", (LuaInterface.LuaCSFunction)GetClassType);
		methods[7] = new LuaMethod("__eq", (LuaInterface.LuaCSFunction)Lua_Eq);
		
		// Each field gets a getter and a setter, so Lua can both read and replace a whole
		// dictionary.
		LuaField[] fields = new LuaField[2] {
				new LuaField("effects", (LuaInterface.LuaCSFunction)get_effects, (LuaInterface.LuaCSFunction)set_effects),
				new LuaField("effect_pool", (LuaInterface.LuaCSFunction)get_effect_pool, (LuaInterface.LuaCSFunction)set_effect_pool)
			};

		LuaScriptMgr.RegisterLib(L, "EffectMgr", typeof(EffectMgr), methods, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateEffectMgr(System.IntPtr L)
	{
		// Raises a Lua error, so EffectMgr instances can only reach Lua as existing components.
		LuaInterface.LuaDLL.luaL_error(L, "EffectMgr class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_effects(System.IntPtr L)
	{
		object source = LuaScriptMgr.GetLuaObject(L, 1);
		EffectMgr manager = (EffectMgr)source;

		// Unity's overloaded equality also treats a destroyed manager as null, so stale references
		// end in one of the errors below.
		if ((UnityEngine.Object)manager == (UnityEngine.Object)null)
		{
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

			// A table at slot 1 gives the unknown-member message; nil or any other type gives the
			// nil-index message.
			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name effects");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index effects on a nil value");
			}
		}

		// One result: the effects dictionary, keyed by GameObject.
		LuaScriptMgr.PushObject(L, manager.effects);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_effect_pool(System.IntPtr L)
	{
		object source = LuaScriptMgr.GetLuaObject(L, 1);
		EffectMgr manager = (EffectMgr)source;

		if ((UnityEngine.Object)manager == (UnityEngine.Object)null)
		{
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name effect_pool");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index effect_pool on a nil value");
			}
		}

		// One result: the pool dictionary mapping a GameObject to a list of EffectInfo.
		LuaScriptMgr.PushObject(L, manager.effect_pool);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_effects(System.IntPtr L)
	{
		object source = LuaScriptMgr.GetLuaObject(L, 1);
		EffectMgr manager = (EffectMgr)source;

		if ((UnityEngine.Object)manager == (UnityEngine.Object)null)
		{
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name effects");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index effects on a nil value");
			}
		}

		// The assigned value sits at slot 3, after the member name at slot 2; it replaces the
		// manager's whole effects map.
		manager.effects = (System.Collections.Generic.Dictionary<UnityEngine.GameObject, EffectMgr.EffectInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<UnityEngine.GameObject, EffectMgr.EffectInfo>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_effect_pool(System.IntPtr L)
	{
		object source = LuaScriptMgr.GetLuaObject(L, 1);
		EffectMgr manager = (EffectMgr)source;

		if ((UnityEngine.Object)manager == (UnityEngine.Object)null)
		{
			LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

			if (luaType == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name effect_pool");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index effect_pool on a nil value");
			}
		}

		// Replaces the entire pool with the converted value rather than adding to it.
		manager.effect_pool = (System.Collections.Generic.Dictionary<UnityEngine.GameObject, System.Collections.Generic.List<EffectMgr.EffectInfo>>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<UnityEngine.GameObject, System.Collections.Generic.List<EffectMgr.EffectInfo>>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateEffect(System.IntPtr L)
	{
		// Six slots, counting self: mgr:CreateEffect(prefab, pos, rot, a, b) supplies prefab,
		// position, rotation and two numbers.
		LuaScriptMgr.CheckArgsCount(L, 6);
		EffectMgr manager = (EffectMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectMgr");
		UnityEngine.GameObject prefab = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.Vector3 position = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Quaternion rotation = LuaScriptMgr.GetQuaternion(L, 4);
		// Lua numbers arrive as double and are narrowed to float to fit the CreateEffect
		// signature.
		float firstNumber = (float)LuaScriptMgr.GetNumber(L, 5);
		float secondNumber = (float)LuaScriptMgr.GetNumber(L, 6);
		UnityEngine.GameObject effect = manager.CreateEffect(prefab, position, rotation, firstNumber, secondNumber);
		// The GameObject returned by CreateEffect is the single result.
		LuaScriptMgr.Push(L, effect);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DeactiveEffect(System.IntPtr L)
	{
		// Self plus the GameObject to deactivate; nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectMgr manager = (EffectMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectMgr");
		UnityEngine.GameObject effect = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		manager.DeactiveEffect(effect);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DestroyEffect(System.IntPtr L)
	{
		// Self plus the GameObject to destroy; nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		EffectMgr manager = (EffectMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectMgr");
		UnityEngine.GameObject effect = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		manager.DestroyEffect(effect);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CleanPool(System.IntPtr L)
	{
		// CleanPool takes no arguments beyond self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectMgr manager = (EffectMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectMgr");
		manager.CleanPool();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DebugInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EffectMgr manager = (EffectMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "EffectMgr");
		// The manager's debug text becomes one Lua string result.
		string info = manager.DebugInfo();
		LuaScriptMgr.Push(L, info);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects become null through as, so two of them compare equal,
		// as do a destroyed object and nil.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}

	/// <summary>
	/// Type object pushed by GetClassType, set once at class initialisation.
	/// </summary>
	static System.Type classType = typeof(EffectMgr);
}
