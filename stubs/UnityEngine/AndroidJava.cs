// Stand-in for the Unity engine (not rebuilt): AndroidJavaObject / AndroidJavaClass record the calls to the Android activity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AndroidCall
    {
        public string Method;
        public object[] Args;

        public AndroidCall(string method, object[] args)
        {
            Method = method;
            Args = args;
        }

        public override string ToString() => Method + "(" + string.Join(", ", Args) + ")";
    }

    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<AndroidCall> Calls = new List<AndroidCall>();

        internal AndroidJavaObject()
        {
        }

        /// <summary>
        /// Only appends the call to Calls; Unity would invoke the Java method on the activity.
        /// </summary>
        public void Call(string methodName, params object[] args) =>
            Calls.Add(new AndroidCall(methodName, args ?? Array.Empty<object>()));

        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default;

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
