/// <summary>
/// Lua bindings for SelneRo.SDK. Each callback reads its arguments from the Lua stack and returns
/// how many values it pushed back. Instance methods expect the SDK object at index 1, so Lua must
/// call them with colon syntax; static ones expect no self and must be called with dot syntax.
/// </summary>
public class SelneRo_SDKWrap {
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua sees with the callback it runs, so renaming a string
		// changes the Lua-side API without touching the C# method. The table includes "New", which
		// is routed to a callback that only raises an error, and "__eq", the Lua metamethod name
		// used when Lua compares two values with ==.
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("AFTrackRichEvent", AFTrackRichEvent), 
			new LuaMethod("GetAppsFlyerId", GetAppsFlyerId), 
			new LuaMethod("SetCollectIMEI", SetCollectIMEI), 
			new LuaMethod("SetCollectAndroidID", SetCollectAndroidID), 
			new LuaMethod("GetAndroidID", GetAndroidID), 
			new LuaMethod("IsFacebookInit", IsFacebookInit), 
			new LuaMethod("RegisterLuaObj", RegisterLuaObj), 
			new LuaMethod("SendNotification", SendNotification), 
			new LuaMethod("SendRepeatingNotification", SendRepeatingNotification), 
			new LuaMethod("CleanNotification", CleanNotification), 
			new LuaMethod("CallMainActicity", CallMainActicity), 
			new LuaMethod("CallJavaStaticFunc", CallJavaStaticFunc), 
			new LuaMethod("CallJavaFunc", CallJavaFunc), 
			new LuaMethod("CallLua", CallLua), 
			new LuaMethod("CallLuaFunc", CallLuaFunc), 
			new LuaMethod("TestJson", TestJson), 
			new LuaMethod("CatchError", CatchError), 
			new LuaMethod("ForceToSpeaker", ForceToSpeaker), 
			new LuaMethod("GetIOSBatterPower", GetIOSBatterPower), 
			new LuaMethod("GetIOSBatteryState", GetIOSBatteryState), 
			new LuaMethod("SetIOSClipboard", SetIOSClipboard), 
			new LuaMethod("GetIOSClipboard", GetIOSClipboard), 
			new LuaMethod("GetUrlSchemeInfo", GetUrlSchemeInfo), 
			new LuaMethod("CleanUrlSchemeInfo", CleanUrlSchemeInfo), 
			new LuaMethod("__FeedbackVibratorIOSLight", __FeedbackVibratorIOSLight), 
			new LuaMethod("FeedbackVibratorIOS", FeedbackVibratorIOS), 
			new LuaMethod("FeedbackVibratorIOSLight", FeedbackVibratorIOSLight), 
			new LuaMethod("__FeedbackVibratorIOSMedium", __FeedbackVibratorIOSMedium), 
			new LuaMethod("FeedbackVibratorIOSMedium", FeedbackVibratorIOSMedium), 
			new LuaMethod("__FeedbackVibratorIOSHeavy", __FeedbackVibratorIOSHeavy), 
			new LuaMethod("FeedbackVibratorIOSHeavy", FeedbackVibratorIOSHeavy), 
			new LuaMethod("__NativeIosShare", __NativeIosShare), 
			new LuaMethod("NativeIosShare", NativeIosShare), 
			new LuaMethod("New", _CreateSelneRo_SDK), 
			new LuaMethod("GetClassType", GetClassType), 
			new LuaMethod("__eq", Lua_Eq)
		};

		// Each field is bound to a getter and a setter that read and write the matching SDK
		// member. "Instance" has a getter but a null setter, so it is offered to Lua as read-only.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("poly_util", get_poly_util, set_poly_util), 
			new LuaField("kochava_util", get_kochava_util, set_kochava_util), 
			new LuaField("google_play_util", get_google_play_util, set_google_play_util), 
			new LuaField("Instance", get_Instance, null)
		};

		// The method table, the field table, the SDK type and UnityEngine.MonoBehaviour as a base
		// type are all handed to LuaScriptMgr together under the library name "SelneRo.SDK".
		// Register must run with a valid state pointer before any Lua script uses that name.
		LuaScriptMgr.RegisterLib(L, "SelneRo.SDK", typeof(SelneRo.SDK), reg, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSelneRo_SDK(System.IntPtr L)
	{
		// This is the target of the "New" entry, so Lua code cannot construct the SDK. It raises a
		// Lua error instead, and the return value of 0 means no values are pushed.
		LuaInterface.LuaDLL.luaL_error(L, "SelneRo.SDK class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// This pushes the cached classType field, the same Type object on every call. It reads
		// nothing from the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static System.Type classType = typeof(SelneRo.SDK);

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_poly_util(System.IntPtr L)
	{
		// For a field read, stack slot 1 holds whatever was indexed. That may be an SDK object, a
		// table or nil. The cast on the next line turns a missing object into a null instance; a
		// non-null object of another type would throw InvalidCastException instead.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SDK instance = (SelneRo.SDK)obj;
		if (instance == null)
		{
			// The Lua type of slot 1 only chooses the error text. Indexing a table reports an
			// unknown member, and anything else reports indexing a nil value. In both cases
			// luaL_error raises a Lua error, so the push below is only meant to be reached with a
			// real instance.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE) { LuaInterface.LuaDLL.luaL_error(L, "unknown member name poly_util"); }
			else { LuaInterface.LuaDLL.luaL_error(L, "attempt to index poly_util on a nil value"); }
		}
		// The value is pushed with PushObject, which is the general path for a .NET object.
		// Exactly one value goes back to Lua.
		LuaScriptMgr.PushObject(L, instance.poly_util);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_kochava_util(System.IntPtr L)
	{
		// This follows the same null and type checks as get_poly_util, but for the kochava_util
		// member. Only the member name in the error text differs.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SDK instance = (SelneRo.SDK)obj;
		if (instance == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE) { LuaInterface.LuaDLL.luaL_error(L, "unknown member name kochava_util"); }
			else { LuaInterface.LuaDLL.luaL_error(L, "attempt to index kochava_util on a nil value"); }
		}
		LuaScriptMgr.PushObject(L, instance.kochava_util);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_google_play_util(System.IntPtr L)
	{
		// This follows the same null and type checks as get_poly_util, but for the
		// google_play_util member.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SDK instance = (SelneRo.SDK)obj;
		if (instance == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE) { LuaInterface.LuaDLL.luaL_error(L, "unknown member name google_play_util"); }
			else { LuaInterface.LuaDLL.luaL_error(L, "attempt to index google_play_util on a nil value"); }
		}
		LuaScriptMgr.PushObject(L, instance.google_play_util);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		// Instance is static, so the stack is ignored and no self is needed. The cast to
		// UnityEngine.Object makes overload resolution pick the Push that takes that static type.
		LuaScriptMgr.Push(L, (UnityEngine.Object)SelneRo.SDK.Instance);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_poly_util(System.IntPtr L)
	{
		// In a field write, slot 1 is again the target object and is checked the same way as in
		// the getters.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SDK instance = (SelneRo.SDK)obj;
		if (instance == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE) { LuaInterface.LuaDLL.luaL_error(L, "unknown member name poly_util"); }
			else { LuaInterface.LuaDLL.luaL_error(L, "attempt to index poly_util on a nil value"); }
		}
		// The new value is read from slot 3, not slot 2, so whatever sits between the object and
		// the value is skipped. GetNetObject is given typeof(PolyUtil) to convert the Lua value
		// before it is stored. The setter returns 0 because an assignment yields nothing to Lua.
		instance.poly_util = (PolyUtil)LuaScriptMgr.GetNetObject(L, 3, typeof(PolyUtil));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_kochava_util(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SDK instance = (SelneRo.SDK)obj;
		if (instance == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE) { LuaInterface.LuaDLL.luaL_error(L, "unknown member name kochava_util"); }
			else { LuaInterface.LuaDLL.luaL_error(L, "attempt to index kochava_util on a nil value"); }
		}
		// This works like set_poly_util: the value comes from slot 3 and is converted to
		// KochavaUtil before assignment.
		instance.kochava_util = (KochavaUtil)LuaScriptMgr.GetNetObject(L, 3, typeof(KochavaUtil));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_google_play_util(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		SelneRo.SDK instance = (SelneRo.SDK)obj;
		if (instance == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE) { LuaInterface.LuaDLL.luaL_error(L, "unknown member name google_play_util"); }
			else { LuaInterface.LuaDLL.luaL_error(L, "attempt to index google_play_util on a nil value"); }
		}
		// This works like set_poly_util: the value comes from slot 3 and is converted to
		// SelneRo.GooglePlayUtil before assignment.
		instance.google_play_util = (SelneRo.GooglePlayUtil)LuaScriptMgr.GetNetObject(L, 3, typeof(SelneRo.GooglePlayUtil));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AFTrackRichEvent(System.IntPtr L)
	{
		// The count includes the self object, so 3 means self plus two arguments. For example,
		// sdk:AFTrackRichEvent("name", dict) puts 3 values on the stack.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The second argument must be a .NET Dictionary<string,string> object that is already on
		// the Lua side. GetNetObject converts it and is told the expected type. A plain Lua table
		// is a different kind of value from this object.
		System.Collections.Generic.Dictionary<string,string> arg1 = (System.Collections.Generic.Dictionary<string,string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string,string>));
		obj.AFTrackRichEvent(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAppsFlyerId(System.IntPtr L)
	{
		// A count of 1 means only self is passed. The string result is pushed, so the callback
		// returns 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		string o = obj.GetAppsFlyerId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCollectIMEI(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		// GetBoolean reads slot 2 as the flag. The count check above ensures exactly self plus
		// this one value.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetCollectIMEI(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCollectAndroidID(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetCollectAndroidID(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetAndroidID(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		string o = obj.GetAndroidID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsFacebookInit(System.IntPtr L)
	{
		// This is a static SDK method, so the count of 0 means no self. It must be called with dot
		// syntax, as in SelneRo.SDK.IsFacebookInit().
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = SelneRo.SDK.IsFacebookInit();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterLuaObj(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		// Slot 2 is read as a LuaTable reference, which is then handed to the SDK instance.
		LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		obj.RegisterLuaObj(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendNotification(System.IntPtr L)
	{
		// This expects 10 values: self plus the nine SDK parameters. They are read in order from
		// slot 2 to slot 10.
		LuaScriptMgr.CheckArgsCount(L, 10);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		// Lua numbers arrive as doubles, and the casts drop any fraction. For example, 3.9 becomes
		// 3 for the int id. Also, a long held in a double is exact only up to 2^53.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		// Slot 6 must hold something GetColor can turn into a UnityEngine.Color.
		UnityEngine.Color arg4 = LuaScriptMgr.GetColor(L, 6);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 8);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 9);
		string arg8 = LuaScriptMgr.GetLuaString(L, 10);
		obj.SendNotification(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendRepeatingNotification(System.IntPtr L)
	{
		// This expects 11 values: self plus ten parameters. The extra long at slot 4 shifts every
		// later argument one slot further than in SendNotification.
		LuaScriptMgr.CheckArgsCount(L, 11);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		long arg2 = (long)LuaScriptMgr.GetNumber(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		string arg4 = LuaScriptMgr.GetLuaString(L, 6);
		UnityEngine.Color arg5 = LuaScriptMgr.GetColor(L, 7);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 8);
		bool arg7 = LuaScriptMgr.GetBoolean(L, 9);
		bool arg8 = LuaScriptMgr.GetBoolean(L, 10);
		string arg9 = LuaScriptMgr.GetLuaString(L, 11);
		obj.SendRepeatingNotification(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CleanNotification(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		// The int is truncated from the Lua number in the same way as in SendNotification.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CleanNotification(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CallMainActicity(System.IntPtr L)
	{
		// No fixed count is checked here. The stack size picks the overload instead: 2 means self
		// plus one string, and 3 means self plus two strings.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.CallMainActicity(arg0);
			return 0;
		}
		else if (count == 3)
		{
			SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.CallMainActicity(arg0, arg1);
			return 0;
		}
		// Reached for any other count, including a call without self. It raises an error whose
		// text names the method.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SelneRo.SDK.CallMainActicity");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CallJavaStaticFunc(System.IntPtr L)
	{
		// This expects self plus three strings, all passed through unchanged in stack order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.CallJavaStaticFunc(arg0, arg1, arg2);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CallJavaFunc(System.IntPtr L)
	{
		// This expects self plus four strings, in stack order from slot 2 to slot 5.
		LuaScriptMgr.CheckArgsCount(L, 5);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.CallJavaFunc(arg0, arg1, arg2, arg3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CallLua(System.IntPtr L)
	{
		// This expects self plus one string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.CallLua(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CallLuaFunc(System.IntPtr L)
	{
		// No count check is made, because this call takes a variable number of arguments.
		// Everything after self is collected.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		// This gathers count - 1 values starting at slot 2. For example, sdk:CallLuaFunc("a", 1)
		// gives count 3, so 2 values, "a" and 1, become the object array.
		object[] arg0 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		obj.CallLuaFunc(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TestJson(System.IntPtr L)
	{
		// This expects self only. No arguments are read and nothing is returned.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		obj.TestJson();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CatchError(System.IntPtr L)
	{
		// This expects self plus one string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.SDK obj = (SelneRo.SDK)LuaScriptMgr.GetUnityObjectSelf(L, 1, "SelneRo.SDK");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.CatchError(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ForceToSpeaker(System.IntPtr L)
	{
		// This is static, so a count of 0 means dot syntax with no arguments.
		LuaScriptMgr.CheckArgsCount(L, 0);
		SelneRo.SDK.ForceToSpeaker();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetIOSBatterPower(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The float result is pushed as a single Lua number.
		float o = SelneRo.SDK.GetIOSBatterPower();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetIOSBatteryState(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The int result is pushed as a single Lua number.
		int o = SelneRo.SDK.GetIOSBatteryState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetIOSClipboard(System.IntPtr L)
	{
		// This is static, so the single string is read from slot 1, not slot 2.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SelneRo.SDK.SetIOSClipboard(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetIOSClipboard(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Any result of the SDK call is not pushed. The callback returns 0, so Lua receives no
		// value from this call.
		SelneRo.SDK.GetIOSClipboard();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetUrlSchemeInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// As with GetIOSClipboard, nothing is pushed, so a Lua caller gets no return value.
		SelneRo.SDK.GetUrlSchemeInfo();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CleanUrlSchemeInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and returns nothing.
		SelneRo.SDK.CleanUrlSchemeInfo();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int __FeedbackVibratorIOSLight(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Static with no arguments. This entry and the one without the underscores are registered
		// as separate Lua names, each calling its own SDK method.
		SelneRo.SDK.__FeedbackVibratorIOSLight();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FeedbackVibratorIOS(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and returns nothing.
		SelneRo.SDK.FeedbackVibratorIOS();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FeedbackVibratorIOSLight(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and returns nothing.
		SelneRo.SDK.FeedbackVibratorIOSLight();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int __FeedbackVibratorIOSMedium(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and calls the SDK method of the same name.
		SelneRo.SDK.__FeedbackVibratorIOSMedium();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FeedbackVibratorIOSMedium(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and returns nothing.
		SelneRo.SDK.FeedbackVibratorIOSMedium();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int __FeedbackVibratorIOSHeavy(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and calls the SDK method of the same name.
		SelneRo.SDK.__FeedbackVibratorIOSHeavy();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FeedbackVibratorIOSHeavy(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and returns nothing.
		SelneRo.SDK.FeedbackVibratorIOSHeavy();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int __NativeIosShare(System.IntPtr L)
	{
		// This is static, so the one string sits at slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SelneRo.SDK.__NativeIosShare(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int NativeIosShare(System.IntPtr L)
	{
		// This is static, so the one string sits at slot 1 and is passed to NativeIosShare.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SelneRo.SDK.NativeIosShare(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		// For ==, both operands are on the stack at slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any non-Unity value into null rather than throwing. If neither operand
		// is a UnityEngine.Object, both become null and the comparison below gives true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's own == operator, not plain reference equality, so Unity's
		// rules for destroyed objects apply.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
