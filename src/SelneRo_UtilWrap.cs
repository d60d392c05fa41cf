/*
 * Exposes the static members of SelneRo.Util to Lua scripts as a library named SelneRo.Util.
 * Register builds an array of name-to-callback pairs plus two getter/setter field pairs and passes
 * them to LuaScriptMgr.RegisterLib. After that, each Lua call arrives at one of the static
 * callbacks below with the Lua state pointer L. Each callback reads its arguments from the Lua
 * stack by 1-based position, forwards them to the matching SelneRo.Util member, and pushes any
 * result. It returns how many values it pushed, which Lua takes as the call's result count; no
 * state is kept here beyond the cached class type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Every callback is static and marked MonoPInvokeCallback, which lets it be handed to native Lua
/// code as a function pointer under ahead-of-time compilation such as IL2CPP.
/// </summary>
public class SelneRo_UtilWrap
{
	/// <summary>
	/// Cached Type of SelneRo.Util that GetClassType pushes, so every call hands Lua the same Type
	/// object.
	/// </summary>
	private static Type classType = typeof(SelneRo.Util);

    /// <summary>
    /// The strings here are the names Lua scripts call, and they need not match the C# names. "New"
    /// is bound to _CreateSelneRo_Util, and renaming an entry breaks every script that uses the old
    /// name.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // A member added to SelneRo.Util is reachable from Lua only once a callback for it is
        // written below and listed in this array.
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("IsX64", new LuaCSFunction(SelneRo_UtilWrap.IsX64)),
			new LuaMethod("GetBundlePath", new LuaCSFunction(SelneRo_UtilWrap.GetBundlePath)),
			new LuaMethod("LuaPath", new LuaCSFunction(SelneRo_UtilWrap.LuaPath)),
			new LuaMethod("md5", new LuaCSFunction(SelneRo_UtilWrap.md5)),
			new LuaMethod("md5file", new LuaCSFunction(SelneRo_UtilWrap.md5file)),
			new LuaMethod("HashToMD5Hex", new LuaCSFunction(SelneRo_UtilWrap.HashToMD5Hex)),
			new LuaMethod("Encode", new LuaCSFunction(SelneRo_UtilWrap.Encode)),
			new LuaMethod("Decode", new LuaCSFunction(SelneRo_UtilWrap.Decode)),
			new LuaMethod("GetTimeStamp", new LuaCSFunction(SelneRo_UtilWrap.GetTimeStamp)),
			new LuaMethod("GetMillisecond", new LuaCSFunction(SelneRo_UtilWrap.GetMillisecond)),
			new LuaMethod("IsFileExists", new LuaCSFunction(SelneRo_UtilWrap.IsFileExists)),
			new LuaMethod("ReadFile", new LuaCSFunction(SelneRo_UtilWrap.ReadFile)),
			new LuaMethod("ReadBinaryFile", new LuaCSFunction(SelneRo_UtilWrap.ReadBinaryFile)),
			new LuaMethod("ReadAllBytes", new LuaCSFunction(SelneRo_UtilWrap.ReadAllBytes)),
			new LuaMethod("WriteFile", new LuaCSFunction(SelneRo_UtilWrap.WriteFile)),
			new LuaMethod("WriteBinaryFile", new LuaCSFunction(SelneRo_UtilWrap.WriteBinaryFile)),
			new LuaMethod("WriteWWWToFile", new LuaCSFunction(SelneRo_UtilWrap.WriteWWWToFile)),
			new LuaMethod("DeleteFile", new LuaCSFunction(SelneRo_UtilWrap.DeleteFile)),
			new LuaMethod("CopyFolder", new LuaCSFunction(SelneRo_UtilWrap.CopyFolder)),
			new LuaMethod("IsDirectoryExists", new LuaCSFunction(SelneRo_UtilWrap.IsDirectoryExists)),
			new LuaMethod("GetFiles", new LuaCSFunction(SelneRo_UtilWrap.GetFiles)),
			new LuaMethod("GetDirectories", new LuaCSFunction(SelneRo_UtilWrap.GetDirectories)),
			new LuaMethod("CreateDirectory", new LuaCSFunction(SelneRo_UtilWrap.CreateDirectory)),
			new LuaMethod("DeleteDirectory", new LuaCSFunction(SelneRo_UtilWrap.DeleteDirectory)),
			new LuaMethod("CShapeGC", new LuaCSFunction(SelneRo_UtilWrap.CShapeGC)),
			new LuaMethod("ByteArrayToString", new LuaCSFunction(SelneRo_UtilWrap.ByteArrayToString)),
			new LuaMethod("StringToByteArray", new LuaCSFunction(SelneRo_UtilWrap.StringToByteArray)),
			new LuaMethod("TranslateUI", new LuaCSFunction(SelneRo_UtilWrap.TranslateUI)),
			new LuaMethod("Vibrate", new LuaCSFunction(SelneRo_UtilWrap.Vibrate)),
			new LuaMethod("NewVector3Array", new LuaCSFunction(SelneRo_UtilWrap.NewVector3Array)),
			new LuaMethod("NewVector3", new LuaCSFunction(SelneRo_UtilWrap.NewVector3)),
			new LuaMethod("NewStringStringDictionary", new LuaCSFunction(SelneRo_UtilWrap.NewStringStringDictionary)),
			new LuaMethod("NewStringArray", new LuaCSFunction(SelneRo_UtilWrap.NewStringArray)),
			new LuaMethod("New", new LuaCSFunction(SelneRo_UtilWrap._CreateSelneRo_Util)),
			new LuaMethod("GetClassType", new LuaCSFunction(SelneRo_UtilWrap.GetClassType)),
		};

        // Each field pairs a getter with a setter, so scripts can both read and assign
        // SelneRo.Util.lua_path and lua_data_path.
        LuaField[] fields = new LuaField[]
        {
			new LuaField("lua_path", new LuaCSFunction(SelneRo_UtilWrap.get_lua_path), new LuaCSFunction(SelneRo_UtilWrap.set_lua_path)),
			new LuaField("lua_data_path", new LuaCSFunction(SelneRo_UtilWrap.get_lua_data_path), new LuaCSFunction(SelneRo_UtilWrap.set_lua_data_path)),
		};

        // The library is registered under "SelneRo.Util" with object as its base type.
        LuaScriptMgr.RegisterLib(L, "SelneRo.Util", typeof(SelneRo.Util), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSelneRo_Util(IntPtr L)
    {
        // At entry to a Lua C function the stack holds only the call's arguments, so lua_gettop
        // gives the argument count.
        int count = LuaDLL.lua_gettop(L);

        // Only a call with no arguments constructs. A method-style call such as SelneRo.Util:New()
        // passes the table as argument 1, so count is 1 and it takes the error branch.
        if (count == 0)
        {
            SelneRo.Util obj = new SelneRo.Util();
            // Exactly one value, the new instance, is on the stack, hence the return of 1.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error carrying this message, so the script sees an error
            // rather than a nil result.
            LuaDLL.luaL_error(L, "invalid arguments to method: SelneRo.Util.New");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_lua_path(IntPtr L)
    {
        // Getters read nothing from the stack and push the current static value, so a Lua read
        // reflects the latest assignment from either C# or Lua.
        LuaScriptMgr.Push(L, SelneRo.Util.lua_path);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_lua_data_path(IntPtr L)
    {
        LuaScriptMgr.Push(L, SelneRo.Util.lua_data_path);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_lua_path(IntPtr L)
    {
        // The new value is read from stack slot 3, and slots 1 and 2 are not read. Setters use
        // GetString, while the method wrappers below use GetLuaString.
        SelneRo.Util.lua_path = LuaScriptMgr.GetString(L, 3);
        // An assignment yields no Lua results, so 0 is returned.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_lua_data_path(IntPtr L)
    {
        SelneRo.Util.lua_data_path = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsX64(IntPtr L)
	{
		// Each method wrapper first calls CheckArgsCount with the exact parameter count of its C#
		// target (0 here), before any argument is read or SelneRo.Util is called.
		LuaScriptMgr.CheckArgsCount(L, 0);
		Boolean o = SelneRo.Util.IsX64();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBundlePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.String o = SelneRo.Util.GetBundlePath();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua stack indexes start at 1, so index 1 is the first value the script passed.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = SelneRo.Util.LuaPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int md5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = SelneRo.Util.md5(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int md5file(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = SelneRo.Util.md5file(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HashToMD5Hex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = SelneRo.Util.HashToMD5Hex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Encode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = SelneRo.Util.Encode(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Decode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = SelneRo.Util.Decode(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTimeStamp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The Int32 result goes through the Push overload for Int32. GetMillisecond below pushes a
		// Double instead.
		System.Int32 o = SelneRo.Util.GetTimeStamp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMillisecond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Double o = SelneRo.Util.GetMillisecond();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFileExists(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Boolean o = SelneRo.Util.IsFileExists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = SelneRo.Util.ReadFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadBinaryFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The file comes back as a LuaStringBuffer pushed with Push. ReadAllBytes below instead
		// returns a Byte[] pushed with PushArray. ByteArrayToString and StringToByteArray map
		// between those two types.
		LuaInterface.LuaStringBuffer o = SelneRo.Util.ReadBinaryFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadAllBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Byte[] o = SelneRo.Util.ReadAllBytes(arg0);
		// Array results use PushArray rather than Push. GetFiles, GetDirectories,
		// StringToByteArray, NewVector3Array and NewStringArray do the same.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// arg0 and arg1 keep the script's argument order, so swapping them in Lua swaps them in
		// the C# call.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		SelneRo.Util.WriteFile(arg0, arg1);
		// Void targets push nothing, so the wrapper returns 0 and the Lua call yields no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteBinaryFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The second argument is read with GetStringBuffer as a LuaStringBuffer, the same type
		// ReadBinaryFile returns.
		LuaInterface.LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 2);
		SelneRo.Util.WriteBinaryFile(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteWWWToFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetNetObject is given the expected type WWW and its result is cast to it. The GameObject
		// argument of TranslateUI is read with GetUnityObject instead.
		UnityEngine.WWW arg1 = (UnityEngine.WWW)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.WWW));
		SelneRo.Util.WriteWWWToFile(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SelneRo.Util.DeleteFile(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyFolder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// As with WriteFile, the first Lua argument becomes arg0 and the second arg1.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		SelneRo.Util.CopyFolder(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDirectoryExists(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Boolean o = SelneRo.Util.IsDirectoryExists(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFiles(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String[] o = SelneRo.Util.GetFiles(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDirectories(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String[] o = SelneRo.Util.GetDirectories(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateDirectory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SelneRo.Util.CreateDirectory(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteDirectory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		SelneRo.Util.DeleteDirectory(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CShapeGC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// No arguments and no results: the count check expects 0 and the wrapper returns 0.
		SelneRo.Util.CShapeGC();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ByteArrayToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Argument 1 is read with GetArrayNumber<Byte> into a Byte[], the same type ReadAllBytes
		// and StringToByteArray return.
		System.Byte[] arg0 = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 1);
		LuaInterface.LuaStringBuffer o = SelneRo.Util.ByteArrayToString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringToByteArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaStringBuffer arg0 = LuaScriptMgr.GetStringBuffer(L, 1);
		System.Byte[] o = SelneRo.Util.StringToByteArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TranslateUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The GameObject is fetched with GetUnityObject and cast, unlike the plain .NET objects
		// read through GetNetObject.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		SelneRo.Util.TranslateUI(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Vibrate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SelneRo.Util.Vibrate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewVector3Array(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is read as a double and the cast truncates toward zero, so 3.7 becomes a
		// length of 3 and -0.5 becomes 0.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Vector3[] o = SelneRo.Util.NewVector3Array(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The Vector3 result goes through a Push overload, not PushArray or PushObject.
		UnityEngine.Vector3 o = SelneRo.Util.NewVector3();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewStringStringDictionary(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		System.Collections.Generic.Dictionary<string,string> o = SelneRo.Util.NewStringStringDictionary();
		// The dictionary is pushed with PushObject, the same call New uses for its instance,
		// rather than the Push overloads used for strings, numbers and Vector3.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewStringArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Same truncating cast as NewVector3Array: 2.9 gives a length of 2.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.String[] o = SelneRo.Util.NewStringArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}
}
