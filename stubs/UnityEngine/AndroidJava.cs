// Part of the stand-in for the Unity engine: AndroidJavaClass/AndroidJavaObject (no device here: calls are logged).
using System;

namespace UnityEngine
{
    /// <summary>
    /// A Java object on the device. There is no device here: each call is logged and answers the
    /// default; a call that answers a Java object answers one that logs its own calls the same way.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("AndroidJavaObject: new " + className + Describe(args));
        }

        protected static string Describe(object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return "()";
            }
            string[] parts = new string[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                parts[i] = args[i] == null ? "null" : args[i].ToString();
            }
            return "(" + string.Join(", ", parts) + ")";
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJava: " + className + "." + methodName + Describe(args));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log("AndroidJava: " + className + "." + methodName + Describe(args));
            return Answer<T>(methodName);
        }

        /// <summary>The default of T, but for a Java object: a logging one named after the call.</summary>
        protected T Answer<T>(string methodName)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(className + "." + methodName + "()");
            }
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("AndroidJava: " + className + "." + methodName + Describe(args) + " (static)");
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("AndroidJava: " + className + "." + methodName + Describe(args) + " (static)");
            return Answer<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("AndroidJava: " + className + "." + fieldName + " (static field)");
            return Answer<T>(fieldName);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A Java class on the device (static calls); logged, answers defaults.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
