using UnityEngine;
using System.Threading;
using LuaInterface;
using System;
using SelneRo;

namespace SelneRo
{
    /// <summary>
    /// Holds a watch thread; OnDestroy aborts it so it does not outlive the component.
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

        public void StartWatchDeadLoop(LuaScriptMgr lua_mgr)
        {
        }

        void OnDestroy()
        {
            if (t != null)
            {
                // Abort is only reached when a thread was assigned; t stays null otherwise.
                t.Abort();
            }
        }
    }
}
