// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject (UnityEngine): no JVM; Java class "a.b.C" is the C# class
// with FullName "a.b.C" in a loaded assembly, and calls go to its public members by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Wraps a plain C# object instead of a Java reference. An AndroidJavaObject argument is
    /// unwrapped to its instance before a call, and a result asked for as AndroidJavaObject is
    /// wrapped again, so objects pass between calls as they do in Unity. Only Call, CallStatic and
    /// GetStatic exist; Unity's Get, Set and SetStatic are absent.
    /// </summary>
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
        public AndroidJavaException(string message, Exception inner) : base(message, inner) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly Type type;
        readonly object instance;

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            args = Unwrap(args);
            ConstructorInfo ctor = type.GetConstructors().FirstOrDefault(c => Fits(c.GetParameters(), args));
            if (ctor == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: no constructor of " + className + " takes " + args.Length + " arguments");
            instance = Run(() => ctor.Invoke(Convert(ctor.GetParameters(), args)));
        }

        internal AndroidJavaObject(string className)
        {
            type = FindClass(className);
        }

        AndroidJavaObject(object instance)
        {
            this.instance = instance;
            type = instance.GetType();
        }

        static Type FindClass(string className)
        {
            string fullName = className.Replace('/', '.').Replace('$', '+');
            Type t = AssetFiles.FindType(fullName);
            if (t == null) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            return t;
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, false, args); }
        public T Call<T>(string methodName, params object[] args) { return Result<T>(Invoke(methodName, false, args)); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, true, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(Invoke(methodName, true, args)); }

        public T GetStatic<T>(string fieldName) { return Result<T>(Member(fieldName)); }

        /// <summary>
        /// Does nothing here, whereas Unity's Dispose releases the Java reference.
        /// </summary>
        public void Dispose() { }

        object Invoke(string methodName, bool isStatic, object[] args)
        {
            args = Unwrap(args ?? new object[0]);
            BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
            // Takes the first public method with this name whose parameter count fits and whose
            // parameter types accept the arguments, converting them with Convert.ChangeType. Unity
            // instead looks the method up by a JNI signature built from the argument types, so the
            // overload chosen can differ.
            MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && Fits(x.GetParameters(), args));
            if (m == null || !m.IsStatic && instance == null)
                throw new AndroidJavaException("java.lang.NoSuchMethodError: no method " + methodName + " with " + args.Length + " arguments in " + type.FullName);
            return Run(() => m.Invoke(m.IsStatic ? null : instance, Convert(m.GetParameters(), args)));
        }

        object Member(string name)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
            FieldInfo f = type.GetField(name, flags);
            if (f != null) return f.GetValue(null);
            PropertyInfo p = type.GetProperty(name, flags);
            if (p != null) return Run(() => p.GetValue(null));
            throw new AndroidJavaException("java.lang.NoSuchFieldError: no field " + name + " in " + type.FullName);
        }

        static object Run(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                throw new AndroidJavaException(inner.GetType().FullName + ": " + inner.Message, inner);
            }
        }

        static T Result<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return value == null ? default(T) : (T)(object)(value as AndroidJavaObject ?? new AndroidJavaObject(value));
            if (value == null) return default(T);
            return (T)ConvertTo(value, typeof(T));
        }

        static object[] Unwrap(object[] args)
        {
            return args.Select(a => a is AndroidJavaObject j ? j.instance : a).ToArray();
        }

        static bool Fits(ParameterInfo[] ps, object[] args)
        {
            if (ps.Length != args.Length) return false;
            for (int i = 0; i < ps.Length; i++)
            {
                Type t = ps[i].ParameterType;
                if (args[i] == null ? t.IsValueType : !t.IsInstanceOfType(args[i]) && !(t.IsPrimitive && args[i] is IConvertible)) return false;
            }
            return true;
        }

        static object[] Convert(ParameterInfo[] ps, object[] args)
        {
            return args.Select((a, i) => ConvertTo(a, ps[i].ParameterType)).ToArray();
        }

        static object ConvertTo(object value, Type t)
        {
            if (value == null || t.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, t);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
