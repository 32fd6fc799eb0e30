// Engine stand-in: Unity's Android bridge; each Java class name is handed to the C# class of the same full name in stubs/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// AndroidJavaException is thrown with a Java-style message text, but the stub raises it from
    /// C# reflection rather than from a JVM.
    /// </summary>
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        static readonly List<object> handles = new List<object>();
        const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        internal readonly object instance;
        internal readonly Type type;

        internal AndroidJavaObject(object instance) { this.instance = instance; type = instance.GetType(); }
        protected AndroidJavaObject(string className, bool isClass)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }
        public AndroidJavaObject(string className, params object[] args) : this(className, true)
        {
            instance = Activator.CreateInstance(type, args.Select(Unwrap).ToArray());
        }

        static object Unwrap(object o) { return o is AndroidJavaObject j ? j.instance : o; }
        static T Wrap<T>(object o)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return o == null ? default : (T)(object)new AndroidJavaObject(o);
            return (T)o;
        }

        object Invoke(string method, object[] args)
        {
            var values = args.Select(Unwrap).ToArray();
            if (method == "toString" && values.Length == 0) return instance.ToString();
            // Unlike Unity, which picks a Java method by the JNI signature built from the argument
            // types, this finds the first C# member with a matching name and argument count and
            // ignores the types.
            var m = type.GetMethods(Members).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == values.Length)
                ?? throw new AndroidJavaException("java.lang.NoSuchMethodError: " + method);
            try { return m.Invoke(m.IsStatic ? null : instance, values); }
            catch (TargetInvocationException e) { throw new AndroidJavaException(e.InnerException.Message); }
        }
        object Field(string name)
        {
            var f = type.GetField(name, Members);
            if (f != null) return f.GetValue(f.IsStatic ? null : instance);
            var p = type.GetProperty(name, Members) ?? throw new AndroidJavaException("java.lang.NoSuchFieldError: " + name);
            return p.GetValue(p.GetMethod.IsStatic ? null : instance);
        }

        public void Call(string method, params object[] args) { Invoke(method, args); }
        public T Call<T>(string method, params object[] args) { return Wrap<T>(Invoke(method, args)); }
        public void CallStatic(string method, params object[] args) { Invoke(method, args); }
        public T CallStatic<T>(string method, params object[] args) { return Wrap<T>(Invoke(method, args)); }
        public T Get<T>(string field) { return Wrap<T>(Field(field)); }
        public T GetStatic<T>(string field) { return Wrap<T>(Field(field)); }

        /// <summary>A handle to the Java object: an index into a table, never zero.</summary>
        public IntPtr GetRawObject()
        {
            if (instance == null) return IntPtr.Zero;
            lock (handles) { handles.Add(instance); return new IntPtr(handles.Count); }
        }
        internal static object FromRaw(IntPtr raw) { lock (handles) return handles[raw.ToInt32() - 1]; }
        /// <summary>
        /// Empty here, whereas Unity's Dispose releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }

    /// <summary>A C# object that the Java side calls back by method name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
        public virtual object Invoke(string methodName, object[] args)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return m.Invoke(this, args);
        }
    }

    public static class AndroidJNIHelper
    {
        public static T ConvertFromJNIArray<T>(IntPtr array) { return (T)AndroidJavaObject.FromRaw(array); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>The video ad service: always ready, and each video is watched to the end.</summary>
    public static class Advertisement
    {
        /// <summary>
        /// Always true in this stub; Unity Ads answers from the real ad state.
        /// </summary>
        public static bool IsReady(string placementId) { return true; }
        public static void Show(string placementId, ShowOptions options)
        {
            Engine.Print("ad: video " + placementId + " played");
            // Nothing is shown, and the callback always gets Finished at once, never Failed or
            // Skipped.
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
