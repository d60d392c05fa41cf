using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Facebook.Unity;

namespace SelneRo
{
    public class SDK : MonoBehaviour {
        #region Singleton
        private static SDK __instance;

        public static SDK Instance
        {
            get
            {
                if(__instance == null)
                {
                    var go = new GameObject("SDK");
                    DontDestroyOnLoad(go);
                    __instance = go.AddComponent<SDK>();

                    var go_callback = new GameObject("AppsFlyerTrackerCallbacks");
                    DontDestroyOnLoad(go_callback);
                    go_callback.AddComponent<AppsFlyerTrackerCallbacks>();


                    go.AddComponent<SocialEx>();
                }

                return __instance;
            }
        }
        #endregion Singleton

        private LuaInterface.LuaTable lua_obj;
        public PolyUtil poly_util;
        public KochavaUtil kochava_util;
        public GooglePlayUtil google_play_util;

        //预加载的广告id
        private Dictionary<string, bool> preload_interstitial_ad_id_list;
        
        // Use this for initialization
        void Start ()  {
            Debug.Log("SDK----Start-----" + gameObject.name);

            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();

            google_play_util = new GooglePlayUtil();
            google_play_util.Start();
        
            poly_util = new PolyUtil();
            poly_util.Start();

            kochava_util = new KochavaUtil();
            kochava_util.Start();

            preload_interstitial_ad_id_list = new Dictionary<string, bool>();


            string AppsFlyerDevKey = "YOUR_APPSFLYER_DEV_KEY";
            string AppsId = "YOUR_APP_ID";

            AppsFlyer.setAppsFlyerKey(AppsFlyerDevKey);
            AppsFlyer.setAppID(AppsId);    
            AppsFlyer.init(AppsFlyerDevKey,"AppsFlyerTrackerCallbacks");

            AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks");
            
            if(!FB.IsInitialized)
            {
                FB.Init("YOUR_FACEBOOK_APP_ID", null, true, true, true, false, true,null,"en_US", null, OnFacebookInit);
            }


        }

        #region AppsFlyer

        public void AFTrackRichEvent(string event_name, Dictionary<string,string> dic)
        {
            AppsFlyer.trackRichEvent(event_name, dic);
        }

        public string GetAppsFlyerId()
        {
            return AppsFlyer.getAppsFlyerId();
        }

        public void SetCollectIMEI(bool collect)
        {
            AppsFlyer.setCollectIMEI(collect);
        }

        public void SetCollectAndroidID(bool collect)
        {
            AppsFlyer.setCollectAndroidID(collect);
        }

        #endregion AppsFlyer

        #region IOS

        [DllImport("__Internal")]
            private static extern void _forceToSpeaker();

        public static void ForceToSpeaker()
        {
            #if UNITY_IPHONE
                _forceToSpeaker();
            #endif
        }

        [DllImport("__Internal")]
            private static extern float __GetIOSBatterPower();

        public static float GetIOSBatterPower(){
            return __GetIOSBatterPower();
        }

        [DllImport("__Internal")]
            private static extern int __GetIOSBatteryState();
        
        public static int GetIOSBatteryState(){
            return __GetIOSBatteryState();
        }
            
        [DllImport("__Internal")]
            private static extern void _CopyTextToClipboard(string text);

        public static void SetIOSClipboard(string text)
        {
            _CopyTextToClipboard(text);
        }

        [DllImport("__Internal")]
            private static extern void _GetClipboardText();

        public static void GetIOSClipboard()
        {
            _GetClipboardText();
        }
            
        [DllImport("__Internal")]
            private static extern void _GetUrlSchemeInfo();

        public static void GetUrlSchemeInfo()
        {
            _GetUrlSchemeInfo();
        }

        [DllImport("__Internal")]
            private static extern void _CleanUrlSchemeInfo();

        public static void CleanUrlSchemeInfo()
        {
            _CleanUrlSchemeInfo();
        }

        #endregion IOS

        #region android

        public string GetAndroidID()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject contentResolver = jo.Call<AndroidJavaObject>("getContentResolver");
            AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
            string android_id = secure.CallStatic<string>("getString", contentResolver,"android_id");

            Debug.Log("===> GetAndroidID " + android_id);
            return android_id;
        }

        public bool CheckHaveGooglePlayServices()
        {
            string func_name = "HaveGooglePlayServices";
            Debug.LogFormat("CheckHaveGooglePlayServices");
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            // runOnUiThread returns nothing: it only posts the check, which runs later on the UI
            // thread, so its answer can't be returned here and false stands for not known.
            jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate(){
                jo.Call(func_name);
            }));

            return false;
        }

        #endregion android

        // Update is called once per frame
        void Update () {

        }

        private void OnFacebookInit()
        {
            Debug.Log("fffffffffffffffff OnFaceBookInit ");
        }

        public static bool IsFacebookInit()
        {
            return FB.IsInitialized;
        }

        void OnReceiveMessage(string jsonStr) {
            Debug.Log("recv----message-----" + jsonStr);
        }

        void OnReceiveNotification(string jsonStr) {
            Debug.Log("recv---notification---" + jsonStr);
        }

        void OnOpenNotification(string jsonStr) {
            Debug.Log("recv---openNotification---" + jsonStr);

            string json = "{\"func_name\":\"OnReceiveJPush\",\"param\":" + jsonStr + "}";
            CallLua(json);
        }

        void OnJPushTagOperateResult(string result) {
            Debug.Log("JPush tag operate result: " + result);
        }

        void OnJPushAliasOperateResult(string result) {
            Debug.Log("JPush alias operate result: " + result);
        }

        void OnGetRegistrationId(string result) {
            Debug.Log("JPush on get registration Id: " + result);
            string json = "{\"func_name\":\"OnGetRegistrationId\",\"param\":" + result + "}";
            CallLua(json);
        }
            
        public void RegisterLuaObj(LuaInterface.LuaTable obj)
        {
            lua_obj = obj;
        }


        #region AndroidNotification

        public void SendNotification(int id, long delay, string title, string message, Color bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
        {
            string class_name = "net.agasper.unitynotification.UnityNotificationManager";
            string main_activity = "net.obbelia.shunwanshumeng.MainActivity";
            AndroidJavaClass notificationManager = new AndroidJavaClass(class_name);
            if (notificationManager != null)
            {
                int color = (int)(bgColor.r * 256 * 256 * 256 + bgColor.g * 256 * 256 + bgColor.b * 256);
                notificationManager.CallStatic("SetNotification", id, delay * 1000, title, message, message, (sound) ? 1 : 0, (vibrate) ? 1 : 0, (lights) ? 1 : 0, bigIcon, "app_icon", color, 2, main_activity);
            }
        }

        public void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
        {
            string class_name = "net.agasper.unitynotification.UnityNotificationManager";
            string main_activity = "net.obbelia.shunwanshumeng.MainActivity";
            AndroidJavaClass notificationManager = new AndroidJavaClass(class_name);
            if (notificationManager != null)
            {
                int color = (int)(bgColor.r * 256 * 256 * 256 + bgColor.g * 256 * 256 + bgColor.b * 256);
                notificationManager.CallStatic("SetRepeatingNotification", id, delay * 1000, title, message, message, timeout * 1000, (sound) ? 1 : 0, (vibrate) ? 1 : 0, (lights) ? 1 : 0, bigIcon, "app_icon", color, main_activity);
            }
        }

        public void CleanNotification(int id)
        {
            string class_name = "net.agasper.unitynotification.UnityNotificationManager";
            AndroidJavaClass notificationManager = new AndroidJavaClass(class_name);
            if (notificationManager != null)
            {
                notificationManager.CallStatic("CancelNotification", id);
            }
        }
        #endregion AndroidNotification

        #region android
        public void CallMainActicity(string func_name, string str)
        {
            Debug.LogFormat("CallMainActicity {0}:{1}", func_name, str);

            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate () {
                jo.Call(func_name, str);
            }));
        }

        public void CallMainActicity(string func_name)
        {
            Debug.LogFormat("CallMainActicity {0}", func_name);

            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate () {
                jo.Call(func_name);
            }));
        }

        public void CallJavaStaticFunc(string class_name, string func_name, string json_param)
        {
            Debug.LogFormat("CallJavaStaticFunc {0} {1}:{2}", class_name, func_name, json_param);
            AndroidJavaClass cls = new AndroidJavaClass(class_name);
            cls.CallStatic(func_name, json_param);
        }

        public void CallJavaFunc(string class_name, string obj_name, string func_name, string json_param)
        {
            Debug.LogFormat("CallJavaFunc {0} {1} {2}:{3}", class_name, obj_name, func_name, json_param);
            AndroidJavaClass unityPlayer = new AndroidJavaClass(class_name);
            AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>(obj_name);

            jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate () {
                jo.Call(func_name, json_param);
            }));
        }

        #endregion android

        public void CallLua(string json_str)
        {
            lua_obj.RawGetFunc("RecvFromSDK").Call(new object[] {lua_obj,json_str});
        }

        public void CallLuaFunc(params object[] p)
        {
            string func_name = (string)p[0];
            Dictionary<string, object> dic = (Dictionary<string, object>)p[1];

            string json_str = "{\"func_name\":\"" + func_name + "\"";

            string param = "{";
            int i = 0;

            foreach (var elem in dic)
            {
                param = param + (i > 0 ? "," : string.Empty) + "\"" + elem.Key + "\"";
                string type = elem.Value.GetType().ToString();
                string temp;
                if(type.Contains("Int") || type.Contains("Single") || type.Contains("Double") || type.Contains("Float"))
                {
                    temp = Convert.ToString(elem.Value, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if(type.Contains("Boolean"))
                {
                    temp = (bool)elem.Value  ? "true" : "false";
                }
                else
                {
                    temp = "\"" + elem.Value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                }

                param = param + ":"+ temp;

                i = i + 1;
            }
            
            param = param + "}";

            json_str = json_str + ",\"param\":" + param + "}";

            object [] addParams = new object[p.Length];
            addParams [0] = lua_obj;
            addParams [1] = json_str;
            for (i = 2; i < p.Length; ++i) {
                addParams [i] = p [i];
            }
            lua_obj.RawGetFunc("RecvFromSDK").Call(addParams);
        }

        public void TestJson()
        {
            List<string> tempList = new List<string> { "dddddd", "222222" };
            string json = JPush.JsonHelper.ToJson<string>(tempList);

            Debug.LogWarning("gggggggggggg");
            Debug.LogWarning(json);
        }


        public void CatchError(string json_str)
        {
            lua_obj.RawGetFunc("CatchSDKError").Call(new object[] { lua_obj, json_str });
        }

        #region NativeIosShare
        [DllImport("__Internal")]
        public static extern void __FeedbackVibratorIOSLight();

        [DllImport("__Internal")]
        public static extern void __FeedbackVibratorIOSMedium();

        [DllImport("__Internal")]
        public static extern void __FeedbackVibratorIOSHeavy ();

        public static void FeedbackVibratorIOS()
        {
                __FeedbackVibratorIOSLight();
        }

        public static void FeedbackVibratorIOSLight()
        {
                __FeedbackVibratorIOSLight();
        }

        public static void FeedbackVibratorIOSMedium()
        {
                __FeedbackVibratorIOSMedium();
        }

        public static void FeedbackVibratorIOSHeavy()
        {
                    __FeedbackVibratorIOSHeavy();
        }


        #endregion NativeIosShare

        #region NativeIosShare

        [DllImport("__Internal")]
        public static extern void __NativeIosShare(string json_str);

        public static void NativeIosShare(string json_str)
        {
                __NativeIosShare(json_str);

        }

        #endregion NativeIosShare
    }

}
