using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;

// Tests share the engine stand-in's static state, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Lays out a fresh scene and runs a script as the game runs its own: written as Main.lua under
/// SelneRo.Util.lua_path and started by LuaScriptMgr.Start(). Log holds what Debug.Log and Lua's
/// print wrote since the last Reset.
/// </summary>
static class TestLua
{
    public static readonly List<string> Log = new List<string>();

    static TestLua()
    {
        Application.logMessageReceived += (condition, stackTrace, type) => Log.Add(condition);
    }

    public static string Reset()
    {
        StandIn.Reset();
        SelneRo.GameMgr.instance = null;
        // A show function left from an earlier test would belong to a closed Lua state.
        OutLog.RegisterShowLogFunction(null);
        Log.Clear();
        string dir = Path.Combine(Path.GetTempPath(), "selnero-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        SelneRo.Util.lua_path = dir + "/";
        return dir;
    }

    public static LuaScriptMgr Run(string script, params (string name, object value)[] globals)
    {
        File.WriteAllText(SelneRo.Util.lua_path + "Main.lua", script);
        LuaScriptMgr mgr = new LuaScriptMgr();
        foreach (var (name, value) in globals)
        {
            LuaScriptMgr.PushObject(mgr.L, value);
            KeraLua.Lua.FromIntPtr(mgr.L).SetGlobal(name);
        }
        mgr.Start();
        return mgr;
    }

    /// <summary>The Lua global's value, as GetVarObject reads it.</summary>
    public static object Global(LuaScriptMgr mgr, string name)
    {
        KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(mgr.L);
        lua.GetGlobal(name);
        object value = LuaScriptMgr.GetVarObject(mgr.L, -1);
        lua.Pop(1);
        return value;
    }

    /// <summary>Calls the script's global function by name.</summary>
    public static void Call(LuaScriptMgr mgr, string name)
    {
        ((LuaFunction)Global(mgr, name)).Call();
    }

    public static bool Logged(string text)
    {
        return Log.Exists(line => line.Contains(text));
    }
}
