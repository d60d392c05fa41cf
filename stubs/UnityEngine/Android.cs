// Stand-in for Unity's Android Java bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable): there is no Java VM here, so each call is recorded and answers the default value.
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    /// <summary>One call made through the bridge.</summary>
    public class AndroidJavaCall
    {
        public string className;
        public string method;
        public object[] args;
    }

    public class AndroidJavaObject
    {
        /// <summary>Every call made through the bridge, in order.</summary>
        public static readonly List<AndroidJavaCall> calls = new List<AndroidJavaCall>();

        /// <summary>The Java class, or for an object got from a field, the class and field it came from.</summary>
        public readonly string className;

        internal AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Default<ReturnType>(className + "." + methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Default<ReturnType>(className + "." + methodName);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Record(fieldName, new object[0]);
            return Default<FieldType>(className + "." + fieldName);
        }

        /// <summary>Records the call; a runnable for runOnUiThread runs at once, as the UI thread would run it.</summary>
        private void Record(string methodName, object[] args)
        {
            calls.Add(new AndroidJavaCall { className = className, method = methodName, args = args });
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable)
            {
                ((AndroidJavaRunnable)args[0])();
            }
        }

        /// <summary>The default value; a Java object answer is an object named after where it came from.</summary>
        private static T Default<T>(string origin)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(origin);
            }
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
