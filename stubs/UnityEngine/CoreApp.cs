// Stand-in for the Unity engine (UnityEngine): Application, Screen, Handheld, Debug, WWW and asset types.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    /// <summary>Paths, platform and identity are settable so hosts and tests can lay out a run.</summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// These paths can be set here, whereas in Unity they are read-only. SetDefaults points
        /// them at fresh folders under a temporary root and deletes the previous root.
        /// </summary>
        public static string persistentDataPath { get; set; }
        public static string streamingAssetsPath { get; set; }
        public static string dataPath { get; set; }
        public static RuntimePlatform platform { get; set; }
        public static bool isEditor { get; set; }
        public static string identifier { get; set; }

        static string root;

        static Application()
        {
            SetDefaults();
        }

        internal static void SetDefaults()
        {
            if (root != null && Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }
            root = Path.Combine(Path.GetTempPath(), "unity-standin", Guid.NewGuid().ToString("N"));
            persistentDataPath = Path.Combine(root, "persistent");
            streamingAssetsPath = Path.Combine(root, "StreamingAssets");
            dataPath = Path.Combine(root, "Data");
            Directory.CreateDirectory(persistentDataPath);
            Directory.CreateDirectory(streamingAssetsPath);
            Directory.CreateDirectory(dataPath);
            platform = RuntimePlatform.WindowsPlayer;
            isEditor = false;
            identifier = "com.selnero.game";
        }

        /// <summary>Each handler is called on its own; one that throws does not stop the others.</summary>
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handlers = logMessageReceived;
            if (handlers == null)
            {
                return;
            }
            foreach (LogCallback h in handlers.GetInvocationList())
            {
                try
                {
                    h(condition, stackTrace, type);
                }
                catch (Exception)
                {
                }
            }
        }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }

        static Screen()
        {
            SetDefaults();
        }

        internal static void SetDefaults()
        {
            width = 1080;
            height = 1920;
        }

        /// <summary>
        /// The new size is seen at once and fullscreen is ignored, unlike Unity, which applies the
        /// resolution change at the end of the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Handheld
    {
        /// <summary>How many times Vibrate was called since the last StandIn.Reset.</summary>
        public static int vibrateCount { get; internal set; }

        public static void Vibrate()
        {
            vibrateCount++;
        }
    }

    /// <summary>Writes to the console and raises Application.logMessageReceived.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(Text(message), string.Empty, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Write(Text(message), string.Empty, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Write(Text(message), string.Empty, LogType.Error);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(string.Format(format, args), string.Empty, LogType.Log);
        }

        public static void LogException(Exception exception)
        {
            Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        static void Write(string condition, string stackTrace, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? condition : type + ": " + condition);
            Application.RaiseLog(condition, stackTrace, type);
        }
    }

    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset(string text)
        {
            content = text;
        }

        public override string ToString()
        {
            return content;
        }
    }

    /// <summary>Unload destroys it, as in Unity.</summary>
    public class AssetBundle : Object
    {
        internal AssetBundle()
        {
        }

        /// <summary>Loads during the next frame; a missing file gives no bundle.</summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            StandIn.pendingLoads.Add(() =>
            {
                if (File.Exists(path))
                {
                    request.assetBundle = new AssetBundle();
                }
                request.isDone = true;
            });
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            destroyed = true;
        }
    }

    /// <summary>Done during the next frame, like a WWW.</summary>
    public class AssetBundleCreateRequest
    {
        public bool isDone { get; internal set; }
        public AssetBundle assetBundle { get; internal set; }
    }

    /// <summary>
    /// Reads a local path or a file:// URL during the next frame (isDone from then on). Any
    /// other URL, or a missing file, ends with error set; there is no network here.
    /// </summary>
    public class WWW : IDisposable
    {
        readonly string url;
        byte[] data;
        AssetBundle bundle;

        public WWW(string url)
        {
            this.url = url;
            StandIn.pendingLoads.Add(Load);
        }

        public bool isDone { get; private set; }
        public string error { get; private set; }

        public byte[] bytes
        {
            get { return data; }
        }

        public string text
        {
            get { return data == null ? null : Encoding.UTF8.GetString(data); }
        }

        public AssetBundle assetBundle
        {
            get
            {
                // Any file that was read gives a bundle here, whatever its bytes. Unity loads the
                // bundle from the data and gives null when the data is not an asset bundle.
                if (bundle == null && data != null)
                {
                    bundle = new AssetBundle();
                }
                return bundle;
            }
        }

        void Load()
        {
            string path = url;
            if (path.StartsWith("file://"))
            {
                path = path.Substring("file://".Length);
            }
            if (path.Contains("://"))
            {
                error = "Unsupported URL";
            }
            else if (!File.Exists(path))
            {
                error = "Couldn't open file " + path;
            }
            else
            {
                data = File.ReadAllBytes(path);
            }
            isDone = true;
        }

        public void Dispose()
        {
            data = null;
            bundle = null;
        }
    }
}
