/*
 * Bootstraps the game as a single persistent object. Awake keeps the first instance, adds the
 * manager components and starts PrepareLua, which resolves per-platform Lua and bundle paths,
 * copies the updater scripts out of streaming assets when needed and requests state 1. GotoState
 * only records next_state; Update applies it on a following frame by destroying the current
 * LuaScriptMgr, creating a new one and starting either the Lua updater or the game, depending on
 * the state number. Failures in states below 10 walk a fallback chain from updater (1) to backup
 * updater (2) to the game (10). The other Unity callbacks forward to the live LuaScriptMgr and log
 * its exceptions instead of rethrowing them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.IO;
using LuaInterface;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace SelneRo {
    public class GameMgr : MonoBehaviour {
        /// <summary>
        /// Set by the first Awake; any later instance destroys its own GameObject.
        /// </summary>
        public static GameMgr instance = null;

        public OutLog out_log;

        public LuaScriptMgr lua_mgr;

        public BundleMgr bundle_mgr;

        public ListenerMgr listener_mgr;

        public DebugMgr debug_mgr;

        public AudioMixer audio_mixer;

        public EffectMgr effect_mgr;

        public MoveMgr move_mgr;

        public AnimMgr anim_mgr;

        public IAP iap;

        /// <summary>
        /// Cleared by the first LateUpdate, so resolution and canvas scaling are adjusted once for
        /// the lifetime of this object.
        /// </summary>
        public bool wait_for_set_screen = true;

        public bool is_lua_downloaded = false;

        /// <summary>
        /// state is the running phase, and next_state holds a pending switch, with 0 meaning none.
        /// Update starts the updater for 1, or for 5 when an update is needed. It starts the backup
        /// updater for 2 and the game for anything else.
        /// </summary>
        public int state = 0;

        public int next_state = 0;

        public TextAsset app_config;

        /// <summary>
        /// Setting force_update_lua makes PrepareLua use the unpacked scripts even when the source
        /// script folder exists; force_update_bundle marks bundles for update inside the editor
        /// too.
        /// </summary>
        [NonSerialized]
        public bool force_update_lua = false;

        [NonSerialized]
        public bool force_update_bundle = false;

        /// <summary>
        /// Computed in PrepareLua; when either is true, state 5 starts the updater instead of the
        /// game.
        /// </summary>
        [NonSerialized]
        public bool need_update_lua = false;

        [NonSerialized]
        public bool need_update_bundle = false;

        [NonSerialized]
        public string stream_path = string.Empty;

        [NonSerialized]
        public string lua_path;

        [NonSerialized]
        public string lua_source_path;

        [NonSerialized]
        public string lua_download_path;

        [NonSerialized]
        public string lua_stream_path;

        [NonSerialized]
        public string bundle_path;

        [NonSerialized]
        public string bundle_download_path;

        [NonSerialized]
        public string bundle_stream_path;

        [NonSerialized]
        public string download_url = "http://192.168.100.200:81/download/";

        [NonSerialized]
        public string svn_app_version_download_path;

        [NonSerialized]
        public string app_version = string.Empty;

        [NonSerialized]
        public string svn_app_version = string.Empty;

        [NonSerialized]
        public string server_maintain_info = string.Empty;

        [NonSerialized]
        public string product_name = string.Empty;

        [NonSerialized]
        public double updater_version = -1;

        [NonSerialized]
        public double lua_version = -1;

        [NonSerialized]
        public double bundle_version = -1;

        [NonSerialized]
        public string sdk_info = string.Empty;

        [NonSerialized]
        public Dictionary<string, object> game_mgr_data = new Dictionary<string, object>();

        [NonSerialized]
        public Dictionary<string, string> translation = new Dictionary<string, string>();

        void Awake() {

            // Any later copy destroys its whole GameObject immediately and returns before touching
            // instance or adding components, so only one GameMgr drives Lua.
            if (GameMgr.instance != null) {

                UnityEngine.Object.DestroyImmediate(gameObject, true);
                return;
            }

            GameMgr.instance = this;

            // Keeps the object, its components and the running Lua state alive across scene loads.
            DontDestroyOnLoad(gameObject);

            // 添加物件 //
            out_log = gameObject.AddComponent<OutLog>();
            bundle_mgr = gameObject.AddComponent<BundleMgr>();
            effect_mgr = gameObject.AddComponent<EffectMgr>();
            move_mgr = gameObject.AddComponent<MoveMgr>();
            anim_mgr = gameObject.AddComponent<AnimMgr>();
            listener_mgr = gameObject.AddComponent<ListenerMgr>();
            debug_mgr = gameObject.AddComponent<DebugMgr>();
            // IAP is a plain class rather than a component, so it is constructed instead of added.
            iap = new IAP();

            stream_path = Application.streamingAssetsPath;

            // Lua is not started here: PrepareLua ends by requesting state 1, and Update applies
            // that request on a later frame.
            StartCoroutine(PrepareLua());
        }

        //=================================================
        void SetScreenResolution() {

            // The design size is 1080 by 1920 in portrait; any resulting side of 1500 or more is
            // scaled by 0.8.
            int design_w = 1080;
            int design_h = 1920;
            int over_w_h = 1500;
            float scale_w_h = 0.8f;

            int screen_w = Screen.width;
            int screen_h = Screen.height;


            int fix_w = screen_w;
            int fix_h = screen_h;

            UnityEngine.Debug.Log("000000 SetScreenResolution old screen_w = " + screen_w);
            UnityEngine.Debug.Log("000000 SetScreenResolution old screen_h = " + screen_h);
            // Screens within the design size keep their size unless a side reaches 1500. For
            // example, 1080x1920 becomes 864x1536, while 720x1280 returns without calling
            // SetResolution.
            if (screen_w <= design_w && screen_h <= design_h) {

                UnityEngine.Debug.Log("22222 screen_w <= design_w && screen_h <= design_h = ");

                if (fix_w >= over_w_h || fix_h >= over_w_h) {
                        UnityEngine.Debug.Log("44444 screen_w or screen_h over over_w_h SetScreenResolution, over_w_h = " + over_w_h);

                    fix_w = (int)Math.Floor(fix_w * scale_w_h);
                    fix_h = (int)Math.Floor(fix_h * scale_w_h);

                    UnityEngine.Debug.Log("44444 SetScreenResolution fix fix_w = " + fix_w);
                    UnityEngine.Debug.Log("44444 SetScreenResolution fix fix_h = " + fix_h);

                    Screen.SetResolution(fix_w, fix_h, true);
                }

                return;
            }

            // Larger screens are clamped first to the design width, then to the design height,
            // keeping the aspect ratio each time. Example: 1440x2560 gives 1080x1920; its 1920
            // height then meets the 1500 limit below, so 864x1536 is applied.
            if (screen_w > design_w) {
                fix_w = design_w;
                fix_h = (int)Math.Floor(design_w * 1.0f * screen_h / screen_w);
            }

            if (fix_h > design_h) {
                fix_h = design_h;
                fix_w = (int)Math.Floor(design_h * 1.0f * screen_w / screen_h);
            }


            if (fix_w >= over_w_h || fix_h >= over_w_h) {

                UnityEngine.Debug.Log("66666 before fix over_w_h, calc fix_w = " + fix_w);
                UnityEngine.Debug.Log("66666 before fix over_w_h, calc fix_h = " + fix_h);


                UnityEngine.Debug.Log("77777 fix_w or fix_h over over_w_h SetScreenResolution, over_w_h = " + over_w_h);

                fix_w = (int)Math.Floor(fix_w * scale_w_h);
                fix_h = (int)Math.Floor(fix_h * scale_w_h);
            }


            UnityEngine.Debug.Log("88888 SetScreenResolution fix fix_w = " + fix_w);
            UnityEngine.Debug.Log("88888 SetScreenResolution fix fix_h = " + fix_h);
            Screen.SetResolution(fix_w, fix_h, true);
        }

        void OnDestroy() {
            if (lua_mgr != null) {
                lua_mgr.Destroy();
            }
        }

        /// <summary>
        /// Picks a Lua folder per platform: lua32 or lua64 on iOS, by pointer size, and plain lua
        /// elsewhere. It then builds three roots for each resource kind: persistent data for local
        /// copies, a platform-prefixed relative path for downloads, and streaming assets for the
        /// shipped copy.
        /// </summary>
        IEnumerator PrepareLua() {

            string lua_name = "lua/";
            string platform_name = "windows/";
            string install_pkg_name = "exe/";
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                if (IntPtr.Size == 4) {
                    lua_name = "lua32/";
                } else {
                    lua_name = "lua64/";
                }
                platform_name = "ios/";
                install_pkg_name = "ipa/";
            }else if (Application.platform == RuntimePlatform.Android) {
                platform_name = "android/";
                install_pkg_name = "apk/";
            }

            bundle_path = Application.persistentDataPath + "/BundlePack/";
            bundle_download_path = platform_name + "BundlePack/";
            bundle_stream_path = Application.streamingAssetsPath + "/BundlePack/";

            lua_path = Application.persistentDataPath + "/" + lua_name;

            // Source scripts are looked for three levels above the data folder. When that folder
            // exists and no forced update is set, Lua runs from it directly and nothing is
            // unpacked.
            lua_source_path = Application.dataPath + "/../../../source/script/";

            lua_download_path = platform_name + lua_name;

            lua_stream_path = Application.streamingAssetsPath + "/" + lua_name;

            svn_app_version_download_path = platform_name + install_pkg_name;

            need_update_lua = !Directory.Exists(lua_source_path) || force_update_lua;

            // Outside the editor, bundles are always marked for update.
            need_update_bundle = !Application.isEditor || force_update_bundle;
				
            UnityEngine.Debug.Log("StartLua"+need_update_lua+need_update_bundle);

            if (! need_update_lua) {
                Util.lua_path = lua_source_path;
            }else{
                // Each copy is awaited in turn. The shipped Updater.lua is copied twice so that a
                // separate UpdaterBackup.lua exists for state 2. Targets that already exist are
                // left untouched, so files already in persistent data are kept.
                yield return StartCoroutine(UnpackIfNotExist(lua_stream_path + "Updater.lua", lua_path + "Updater.lua"));
                yield return StartCoroutine(UnpackIfNotExist(lua_stream_path + "Updater.lua", lua_path + "UpdaterBackup.lua"));
                yield return StartCoroutine(UnpackIfNotExist(lua_stream_path + "updater_filelist", lua_path + "updater_filelist"));
                Util.lua_path = lua_path;
            }

            // Util.lua_data_path is set only when this folder, four levels above the data folder,
            // exists.
            string lua_data_path = Application.dataPath + "/../../../../temp_data";
            if (Directory.Exists(lua_data_path)){
                Util.lua_data_path = lua_data_path;
            }

            GotoState(1);
        }

        /// <summary>
        /// Copies from to to only when to does not exist, first creating the parent directory taken
        /// from the text before the last slash.
        /// </summary>
        IEnumerator UnpackIfNotExist(string from, string to) {

            if (! File.Exists(to)) {

                int i = to.LastIndexOf("/");
                string to_path = to.Substring(0, i);
                if (! Directory.Exists(to_path)) {
                    Directory.CreateDirectory(to_path);
                }

                // On Android, streaming assets sit inside the compressed package, so they are read
                // through WWW instead of File APIs. A failed read is logged and leaves the target
                // missing, so the next run tries again.
                if (Application.platform == RuntimePlatform.Android) {

                    WWW www = new WWW(from);
                    yield return www;
                    if (www.error != null) {
                        UnityEngine.Debug.LogError("get " + from + " fail: " + www.error);
                        www.Dispose();
                        yield break;
                    }
                    File.WriteAllBytes(to, www.bytes);
                    www.Dispose();
                    www = null;

                }else{

                    UnityEngine.Debug.LogWarning("Copy " + from + " " + to);
                    File.Copy(from, to);
                }
            }
        }

        /// <summary>
        /// Parses app_config's text after normalizing CRLF and CR to LF. Each line splits at its
        /// first colon, so "a:b:c" gives key "a" and value "b:c". Lines without a colon are
        /// skipped, a repeated key keeps its last value, and no trimming is done.
        /// </summary>
        Dictionary<string, string> ReadConfig(string config_string) {
            Dictionary<string, string> result = new Dictionary<string, string>();

            config_string = app_config.ToString().Replace("\r\n", "\n").Replace("\r", "\n");
            string[] config_list = config_string.Split('\n');

            for (int i = 0; i < config_list.Length; i ++) {
                int pos = config_list[i].IndexOf(':');
                if (pos < 0) continue;
                result[config_list[i].Substring(0, pos)] = config_list[i].Substring(pos + 1);
            }

            return result;
        }

        //===================================
        public void GotoState(int state) {
            next_state = state;

            anim_mgr.CleanAll();
        }

        //===================================
        void OnUpdaterError(Exception e) {

            if (state == 1) { //Updater States
                GotoState(2);
            }else if (state == 2) {
                UnityEngine.Debug.LogError("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX");
                GotoState(10);
            }

        }

        //===================================
        void Update() {
            try {
                // The old LuaScriptMgr is destroyed before the new one is created, so each state
                // switch starts from a fresh Lua state.
                if (next_state > 0) {
                    UnityEngine.Debug.Log("lua_mgr GotoState: " + state + " to " + next_state);
                    if (lua_mgr != null) {
                        lua_mgr.Destroy();
                    }

                    state = next_state;
                    next_state = 0;

                    lua_mgr = new LuaScriptMgr();

                    if (state == 1) {
                        __StartLuaUpdater();
                    }else if (state == 2) {
                        __StartLuaUpdaterBackup();
                    }else if (state == 5) {
                        // State 5 reruns the updater only when PrepareLua found that an update is
                        // needed.
                        if (need_update_lua || need_update_bundle) {
                            __StartLuaUpdater();
                        }else{
                            __StartLuaGame();
                        }
                    }else{
                        __StartLuaGame();
                    } 
                }

                if (lua_mgr != null) {
                    if (debug_mgr != null) {
                        // in_lua_time holds the start time while lua_mgr.Update runs and 0
                        // otherwise, so a nonzero value marks a Lua update in progress.
                        debug_mgr.in_lua_time = Util.GetMillisecond();
                    }
                    
                    lua_mgr.Update();

                    if (debug_mgr != null) {
                        debug_mgr.in_lua_time = 0;
                    }
                }
            }catch (Exception e) {
                UnityEngine.Debug.LogError(e.ToString() + "\n" + lua_mgr.TraceBack() + "\n" + e.StackTrace);
                // Errors in states 10 and above are only logged; below 10 they trigger the
                // fallback. The log puts the Lua traceback before the C# stack.
                if (state < 10) {
                    OnUpdaterError(e);
                }
            }
        }

        //----------------------------------------
        private void ProcessScreenRate(){

            // Requires an object named CanvasUI carrying a CanvasScaler in the loaded scene.
            CanvasScaler scaler = GameObject.Find("CanvasUI").GetComponent<CanvasScaler>();

            scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
            // Screens with a width-to-height ratio under 0.55 match by width (0), and all others
            // by height (1). For example, 1080x2340 gives about 0.46 and matches width.
            if ((float)Screen.width / Screen.height < 0.55f){
                scaler.matchWidthOrHeight = 0f;
            }else{
                scaler.matchWidthOrHeight = 1f;
            }

        }

        void LateUpdate() {
            if (wait_for_set_screen) {
                wait_for_set_screen = false;

                SetScreenResolution();

                // 判断是否宽长较短的手机 ==== start
                ProcessScreenRate();
                // 判断是否宽长较短的手机 ==== end
            }

            if (lua_mgr != null) {
                try {
                    // LateUpdate, FixedUpdate, OnGUI and pause forwarding log Lua exceptions
                    // without changing state, unlike Update.
                    lua_mgr.LateUpate();
                }catch (Exception e) {
                    UnityEngine.Debug.LogError(e.ToString() + "\n" + e.StackTrace);
                }
            }
        }

        void FixedUpdate() {
            if (lua_mgr != null) {
                try {
                    lua_mgr.FixedUpdate();
                }catch (Exception e) {
                    UnityEngine.Debug.LogError(e.ToString() + "\n" + e.StackTrace);
                }
            }
        }


        void OnGUI() {
            if (lua_mgr != null) {
                try {
                    lua_mgr.OnGUI();
                }catch (Exception e) {
                    UnityEngine.Debug.LogError(e.ToString() + "\n" + e.StackTrace);
                }
            }
        }

        void OnApplicationPause(bool is_pause) {
            if (lua_mgr != null) {
                try {
                    lua_mgr.OnPause(is_pause);
                }catch (Exception e){
                    UnityEngine.Debug.LogError(e.ToString() + "\n" + e.StackTrace);
                }
            }
        }

		/// <summary>
		/// Depth-first search that tests each child's name before descending into it and returns
		/// the first match, or null when no descendant has that name. The parent itself is never
		/// tested.
		/// </summary>
		public static Transform FindChildTransformRecursively(string name, Transform parent) {

			foreach(Transform child_tm in parent.transform) {
				if (child_tm.name == name) {
					return child_tm;
				}

				if (child_tm.childCount > 0) {
					Transform result = FindChildTransformRecursively(name, child_tm);
					if (result != null) {
						return result;
					}
				}
			}

			return null;
		}


        /// <summary>
        /// The backup variant below passes true instead of false. Start failures go through
        /// OnUpdaterError, like failures during Update.
        /// </summary>
        private void __StartLuaUpdater() {
            try {
                lua_mgr.StartUpdater(false);
            }catch(Exception e) {
                UnityEngine.Debug.LogError("__StartLuaUpdater Fail: " + e.ToString());
                OnUpdaterError(e);
            }
        }

        private void __StartLuaUpdaterBackup() {
            try {
                lua_mgr.StartUpdater(true);
            }catch(Exception e) {
                UnityEngine.Debug.LogError("__StartLuaUpdaterBackup Fail: " + e.ToString());
                OnUpdaterError(e);
            }
        }

        /// <summary>
        /// debug_mgr.StartWatchDeadLoop is given the new lua_mgr before Lua starts. Start failures
        /// are only logged, because no fallback state follows the game.
        /// </summary>
        private void __StartLuaGame() {
            try {
                if (debug_mgr != null) {
                    debug_mgr.StartWatchDeadLoop(lua_mgr);
                }

                lua_mgr.Start();
            }catch(Exception e) {
                UnityEngine.Debug.LogError("__StartLuaGame Fail: " + e.ToString());
            }
        }

    }
}
