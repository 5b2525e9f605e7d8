// Stand-in for the Unity engine's Java bridge: a Java class name is bound to its stand-in in
// stubs/Android, calls go to its methods by name, and Java calls a proxy's methods by name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        /// <summary>What the Java side does to call back a listener method.</summary>
        public virtual object Invoke(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class AndroidJavaObject
    {
        internal readonly object target;
        private protected readonly Type type;

        public AndroidJavaObject(string className, params object[] args)
        {
            type = Android.Bridge.Bind(className);
            target = Activator.CreateInstance(type, args);
        }

        internal AndroidJavaObject(Type type, object target) { this.type = type; this.target = target; }

        object Run(string methodName, object[] args)
        {
            args = args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray();
            var method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length
                && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            // A missing method throws MissingMethodException here; Unity throws
            // AndroidJavaException instead.
            if (method == null) throw new MissingMethodException(type.Name, methodName);
            return method.Invoke(method.IsStatic ? null : target, args);
        }

        public void Call(string methodName, params object[] args) => Run(methodName, args);

        public T Call<T>(string methodName, params object[] args) => Convert<T>(Run(methodName, args));

        protected static T Convert<T>(object result)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && result != null && !(result is AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(result.GetType(), result);
            if (result is object[] items && typeof(T).IsArray)
            {
                var array = Array.CreateInstance(typeof(T).GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                return (T)(object)array;
            }
            return (T)result;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Android.Bridge.Bind(className), null) { }
        public T GetStatic<T>(string fieldName) => Convert<T>(type.GetProperty(fieldName)?.GetValue(null) ?? type.GetField(fieldName)?.GetValue(null));
    }
}
