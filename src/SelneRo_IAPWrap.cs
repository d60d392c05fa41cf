/// <summary>
/// Binds SelneRo.IAP to Lua as the library "SelneRo.IAP"; every entry point reads its arguments from
/// the Lua stack and returns how many results it pushed.
/// </summary>
public class SelneRo_IAPWrap
{
	/// <summary>
	/// The constructor holds no state. Every entry point is static and finds its target instance at
	/// stack index 1.
	/// </summary>
	public SelneRo_IAPWrap()
	{
	}

	/// <summary>
	/// This must run against a Lua state before Lua code can call any of these functions by name
	/// through the "SelneRo.IAP" library.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua sees with its static handler. "New" maps to
		// _CreateSelneRo_IAP, not to a method of the same name.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("RegisterLuaCallback", RegisterLuaCallback),
			new LuaMethod("AddProduct", AddProduct),
			new LuaMethod("Init", Init),
			new LuaMethod("OnInitialized", OnInitialized),
			new LuaMethod("OnInitializeFailed", OnInitializeFailed),
			new LuaMethod("Purchase", Purchase),
			new LuaMethod("ProcessPurchase", ProcessPurchase),
			new LuaMethod("ProcessPurchaseByClient", ProcessPurchaseByClient),
			new LuaMethod("ConfirmPendingPurchase", ConfirmPendingPurchase),
			new LuaMethod("OnPurchaseFailed", OnPurchaseFailed),
			new LuaMethod("New", _CreateSelneRo_IAP),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The array is empty, so Lua gets no fields or properties of SelneRo.IAP, only the methods
		// listed above.
		LuaField[] fields = new LuaField[]
		{
		};

		// typeof(object) is registered as the base type of the library.
		LuaScriptMgr.RegisterLib(L, "SelneRo.IAP", typeof(SelneRo.IAP), methods, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSelneRo_IAP(System.IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which are the arguments passed to
		// New.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the zero-argument form builds an instance. For example, New(x) gives a count of 1
		// and falls through to the error.
		if (count == 0)
		{
			SelneRo.IAP obj = new SelneRo.IAP();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error reports the bad call to Lua as an error. The return below pushes no results.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SelneRo.IAP.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Gives Lua the System.Type of SelneRo.IAP, taken from classType.
		LuaScriptMgr.Push(L, classType);
		// One result, the Type pushed above.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterLuaCallback(System.IntPtr L)
	{
		// Seven counts self at index 1 plus six arguments: one table and five functions, read from
		// indices 2 through 7.
		LuaScriptMgr.CheckArgsCount(L, 7);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		LuaInterface.LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 3);
		LuaInterface.LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 4);
		LuaInterface.LuaFunction arg3 = LuaScriptMgr.GetLuaFunction(L, 5);
		LuaInterface.LuaFunction arg4 = LuaScriptMgr.GetLuaFunction(L, 6);
		LuaInterface.LuaFunction arg5 = LuaScriptMgr.GetLuaFunction(L, 7);
		// The table and the five functions go to the instance in stack order. Which function
		// serves which event is decided inside SelneRo.IAP.
		obj.RegisterLuaCallback(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddProduct(System.IntPtr L)
	{
		// Two counts self plus the product string at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.AddProduct(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		// Only self is expected, at index 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		obj.Init();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnInitialized(System.IntPtr L)
	{
		// Three counts self, a store controller at index 2 and an extension provider at index 3.
		// This lets Lua pass the store's initialization result on to the instance.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		// GetNetObject reads the C# object at the given index as the requested type. The cast then
		// gives it its interface type.
		UnityEngine.Purchasing.IStoreController arg0 = (UnityEngine.Purchasing.IStoreController)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Purchasing.IStoreController));
		UnityEngine.Purchasing.IExtensionProvider arg1 = (UnityEngine.Purchasing.IExtensionProvider)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Purchasing.IExtensionProvider));
		obj.OnInitialized(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnInitializeFailed(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		// The reason is read as a .NET object of the enum type and cast back to
		// InitializationFailureReason.
		UnityEngine.Purchasing.InitializationFailureReason arg0 = (UnityEngine.Purchasing.InitializationFailureReason)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Purchasing.InitializationFailureReason));
		obj.OnInitializeFailed(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Purchase(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		// The string at index 2 names the product to buy.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.Purchase(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ProcessPurchase(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		UnityEngine.Purchasing.PurchaseEventArgs arg0 = (UnityEngine.Purchasing.PurchaseEventArgs)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Purchasing.PurchaseEventArgs));
		// The PurchaseProcessingResult is pushed as System.Enum, so Lua receives the enum value as
		// its one result.
		UnityEngine.Purchasing.PurchaseProcessingResult o = obj.ProcessPurchase(arg0);
		LuaScriptMgr.Push(L, (System.Enum)o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ProcessPurchaseByClient(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		UnityEngine.Purchasing.PurchaseEventArgs arg0 = (UnityEngine.Purchasing.PurchaseEventArgs)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Purchasing.PurchaseEventArgs));
		// This has the same shape as ProcessPurchase, but it calls ProcessPurchaseByClient and
		// hands that result to Lua.
		UnityEngine.Purchasing.PurchaseProcessingResult o = obj.ProcessPurchaseByClient(arg0);
		LuaScriptMgr.Push(L, (System.Enum)o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConfirmPendingPurchase(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		// The Product must be a C# object on the stack at index 2, read as
		// UnityEngine.Purchasing.Product.
		UnityEngine.Purchasing.Product arg0 = (UnityEngine.Purchasing.Product)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Purchasing.Product));
		obj.ConfirmPendingPurchase(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPurchaseFailed(System.IntPtr L)
	{
		// Three counts self, the failed Product at index 2 and the PurchaseFailureReason at index
		// 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SelneRo.IAP obj = (SelneRo.IAP)LuaScriptMgr.GetNetObjectSelf(L, 1, "SelneRo.IAP");
		UnityEngine.Purchasing.Product arg0 = (UnityEngine.Purchasing.Product)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Purchasing.Product));
		UnityEngine.Purchasing.PurchaseFailureReason arg1 = (UnityEngine.Purchasing.PurchaseFailureReason)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Purchasing.PurchaseFailureReason));
		obj.OnPurchaseFailed(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// This is set once when the type initializes and is read by GetClassType.
	/// </summary>
	static System.Type classType = typeof(SelneRo.IAP);
}
