using UnityEngine;
using System.Threading;
using LuaInterface;
using System;
using SelneRo;

namespace SelneRo
{
    /// <summary>
    /// Holds a watch thread; OnDestroy stops it so it does not outlive the component.
    /// </summary>
    public class DebugMgr : MonoBehaviour
    {
        public IntPtr L;
        public Thread t;
        public string func_name = string.Empty;
        public double in_lua_time;
        public string debug_file = string.Empty;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        // A Lua Update running longer than this is taken as a dead loop.
        const double dead_loop_ms = 3000;

        // Kept here so the collector leaves the delegate the Lua state calls.
        KeraLua.LuaHookFunction hook;

        public void StartWatchDeadLoop(LuaScriptMgr lua_mgr)
        {
            L = lua_mgr.L;
            hook = OnDeadLoopHook;
            t = new Thread(WatchDeadLoop);
            t.IsBackground = true;
            t.Start();
        }

        // Runs on t until OnDestroy clears t or a newer watch replaces it. The stuck call is
        // ended from inside Lua: the count hook set here runs on the game's thread.
        void WatchDeadLoop()
        {
            double hooked_time = 0;
            while (t == Thread.CurrentThread)
            {
                Thread.Sleep(100);
                double start = in_lua_time;
                // Only the state this watch was started on is hooked; a state change closes it.
                GameMgr game = GameMgr.instance;
                bool watched = game != null && game.lua_mgr != null && game.lua_mgr.L == L;
                if (watched && start > 0 && start != hooked_time && Util.GetMillisecond() - start > dead_loop_ms)
                {
                    hooked_time = start;
                    KeraLua.Lua.FromIntPtr(L).SetHook(hook, KeraLua.LuaHookMask.Count, 1);
                }
            }
        }

        void OnDeadLoopHook(IntPtr state, IntPtr ar)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(state);
            lua.SetHook(null, 0, 0);
            if (in_lua_time <= 0)
            {
                // The Update ended on its own before the hook ran.
                return;
            }

            lua.GetInfo("nSl", ar);
            KeraLua.LuaDebug info = KeraLua.LuaDebug.FromIntPtr(ar);
            func_name = (info.Name ?? "?") + " (" + info.ShortSource + ":" + info.CurrentLine + ")";
            string line = "dead loop in Lua function " + func_name;
            if (!string.IsNullOrEmpty(debug_file))
            {
                System.IO.File.AppendAllText(debug_file, DateTime.Now + " " + line + "\n");
            }
            Debug.LogError(line);

            // Lua's own hook raises the error, so no C# frame lies between it and the pcall that
            // catches it.
            lua.LoadString("local msg = ... debug.sethook(function() debug.sethook() error(msg, 0) end, '', 1)");
            lua.PushString(line);
            lua.PCall(1, 0, 0);
        }

        void OnDestroy()
        {
            if (t != null)
            {
                // The watch loop ends once t no longer points to its thread.
                t = null;
            }
        }
    }
}
