// Stand-in for uLua (LuaScriptMgr): the Lua state the game runs, its scripts and frame hooks, and binding registration.
using System;
using System.IO;
using LuaInterface;

/// <summary>
/// One Lua state: opens Lua's libraries, sends print to Debug.Log, loads scripts and require from
/// SelneRo.Util.lua_path and registers the bindings. A Lua error throws LuaException.
/// </summary>
public partial class LuaScriptMgr
{
    public IntPtr L;

    readonly KeraLua.Lua lua;
    readonly ObjectTranslator translator;

    public LuaScriptMgr()
    {
        lua = new KeraLua.Lua(true);
        L = lua.Handle;
        translator = new ObjectTranslator(lua);

        translator.PushPrint(Print);
        lua.SetGlobal("print");
        lua.GetGlobal("package");
        string path = SelneRo.Util.lua_path;
        ObjectTranslator.PushString(lua, path + "?.lua;" + path + "?/init.lua");
        lua.SetField(-2, "path");
        ObjectTranslator.PushString(lua, string.Empty);
        lua.SetField(-2, "cpath");
        lua.Pop(1);

        LuaBinder.Bind(L);
    }

    // Lua's print joins tostring of its arguments with tabs and hands the line here.
    static int Print(IntPtr L)
    {
        UnityEngine.Debug.Log(GetLuaString(L, 1));
        return 0;
    }

    /// <summary>Runs Updater.lua, or UpdaterBackup.lua when backup is true.</summary>
    public void StartUpdater(bool backup)
    {
        DoFile(backup ? "UpdaterBackup.lua" : "Updater.lua");
    }

    /// <summary>Runs Main.lua, the game script.</summary>
    public void Start()
    {
        DoFile("Main.lua");
    }

    void DoFile(string name)
    {
        translator.CheckOpen();
        string path = SelneRo.Util.lua_path + name;
        if (!File.Exists(path))
        {
            throw new LuaException("cannot open " + path);
        }
        int top = lua.GetTop();
        translator.PushErrorHandler();
        if (lua.LoadBuffer(File.ReadAllBytes(path), "@" + name) != KeraLua.LuaStatus.OK)
        {
            string message = ObjectTranslator.ToString(lua, -1);
            lua.SetTop(top);
            throw new LuaException(message);
        }
        translator.PCall(0, top);
        lua.SetTop(top);
    }

    public void Update()
    {
        CallGlobal("Update", false, false);
    }

    public void LateUpate()
    {
        CallGlobal("LateUpdate", false, false);
    }

    public void FixedUpdate()
    {
        CallGlobal("FixedUpdate", false, false);
    }

    public void OnGUI()
    {
        CallGlobal("OnGUI", false, false);
    }

    public void OnPause(bool isPause)
    {
        CallGlobal("OnPause", true, isPause);
    }

    /// <summary>Calls the global Lua function when the script defined it.</summary>
    void CallGlobal(string name, bool hasArg, bool arg)
    {
        translator.CheckOpen();
        int top = lua.GetTop();
        translator.PushErrorHandler();
        // Read raw: a script may give _G an __index that raises for unknown names.
        lua.PushGlobalTable();
        ObjectTranslator.PushString(lua, name);
        KeraLua.LuaType type = lua.RawGet(-2);
        lua.Remove(-2);
        if (type != KeraLua.LuaType.Function)
        {
            lua.SetTop(top);
            return;
        }
        if (hasArg)
        {
            lua.PushBoolean(arg);
        }
        translator.PCall(hasArg ? 1 : 0, top);
        lua.SetTop(top);
    }

    public void Destroy()
    {
        if (!translator.closed)
        {
            translator.Close();
        }
    }

    /// <summary>The traceback of the last Lua error (GameMgr logs it after catching the error).</summary>
    public string TraceBack()
    {
        return translator.closed ? string.Empty : translator.LastTraceback();
    }

    // ---- registration, called by the bindings ----

    /// <summary>A class table at the dotted path with methods and fields; instance metatable chained to baseType's.</summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        ObjectTranslator.FromState(L).RegisterClass(libName, t, regs, fields, baseType);
    }

    /// <summary>An enum: each name reads as its value, IntToEnum stays a function.</summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
    {
        ObjectTranslator.FromState(L).RegisterEnum(libName, t, regs);
    }

    /// <summary>A plain table of functions.</summary>
    public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
    {
        ObjectTranslator.FromState(L).RegisterTable(libName, regs);
    }
}
