// Stands in for the Java VM behind JNI: a handle stands for a Java-side object; Java classes are
// registered by JNI name with their constructors, methods and fields under "name.signature" ids
// (JavaClasses.cs). A member that no class has throws, as a JVM would: nothing answers by default.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;
using Java.Lang;

namespace Java.Interop
{
    /// <summary>A Java-side method or constructor: the object (null for a static), the arguments.</summary>
    internal delegate object JavaMember(JavaObject self, object[] args);

    internal class JavaObject
    {
        public JavaObject(JavaClass javaClass, object state = null)
        {
            Class = javaClass;
            State = state;
            Handle = JavaVm.Add(this);
        }

        public JavaClass Class { get; }
        public IntPtr Handle { get; }
        /// <summary>What the Java class keeps in the object: a string's text, an array's items, …</summary>
        public object State;
        /// <summary>Fields by "name.signature" (a class object's are its static fields).</summary>
        public readonly Dictionary<string, object> Fields = new Dictionary<string, object>();
    }

    /// <summary>A Java class, itself a Java object (its class is not modelled).</summary>
    internal sealed class JavaClass : JavaObject
    {
        public JavaClass(string name, JavaClass super) : base(null)
        {
            Name = name;
            Super = super;
        }

        public string Name { get; }
        public JavaClass Super { get; }
        /// <summary>Methods by "name.signature", constructors by "&lt;init&gt;.signature".</summary>
        public readonly Dictionary<string, JavaMember> Members = new Dictionary<string, JavaMember>();

        public JavaMember Find(string id) => Members.TryGetValue(id, out JavaMember member) ? member : Super?.Find(id);
    }

    internal static class JavaVm
    {
        static readonly Dictionary<IntPtr, JavaObject> objects = new Dictionary<IntPtr, JavaObject>();
        static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass>();
        /// <summary>Managed peers by handle.</summary>
        internal static readonly Dictionary<IntPtr, IJavaPeerable> Peers = new Dictionary<IntPtr, IJavaPeerable>();
        static long lastHandle;

        static JavaVm() => JavaClasses.Define();

        internal static IntPtr Add(JavaObject value)
        {
            var handle = new IntPtr(++lastHandle);
            objects[handle] = value;
            return handle;
        }

        internal static JavaObject Get(IntPtr handle) => handle == IntPtr.Zero ? null : objects[handle];

        internal static JniObjectReference Ref(object value) => new JniObjectReference((value as JavaObject)?.Handle ?? IntPtr.Zero);

        internal static JavaClass Define(string name, string super = "java/lang/Object")
            => classes[name] = new JavaClass(name, super == null ? null : classes[super]);

        internal static JavaObject NewString(string text) => text == null ? null : new JavaObject(FindClass("java/lang/String"), text);

        internal static JavaClass FindClass(string name)
            => classes.TryGetValue(name, out JavaClass found) ? found : throw new NoClassDefFoundError(name);

        internal static unsafe JavaObject New(JavaClass javaClass, string constructorSignature, JniArgumentValue* args)
        {
            var created = new JavaObject(javaClass);
            Invoke(javaClass, created, "<init>." + constructorSignature, args);
            return created;
        }

        /// <summary>Calls the member with the arguments read from the jvalues by its signature.</summary>
        internal static unsafe object Invoke(JavaClass javaClass, JavaObject self, string id, JniArgumentValue* args)
        {
            JavaMember member = javaClass.Find(id) ?? throw new NoSuchMethodError(javaClass.Name + "." + id);
            string signature = id.Substring(id.IndexOf('.') + 1);
            var values = new List<object>();
            for (int i = 1; signature[i] != ')'; i++)
            {
                values.Add(args[values.Count].Read(signature[i]));
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
            }
            return member(self, values.ToArray());
        }

        internal static object GetField(JavaObject owner, string id)
            => owner.Fields.TryGetValue(id, out object value) ? value : throw new NoSuchFieldError(id);

        internal static void SetField(JavaObject owner, string id, object value)
        {
            GetField(owner, id);
            owner.Fields[id] = value;
        }

        /// <summary>
        /// The handle's managed peer, or a new one of the type (for an interface or an abstract type,
        /// the invoker its [Register] names, else the type's name plus "Invoker").
        /// </summary>
        internal static object Peer(IntPtr handle, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            if (Peers.TryGetValue(handle, out IJavaPeerable peer))
                return peer;
            if (type.IsInterface || type.IsAbstract)
                type = type.Assembly.GetType(type.GetCustomAttribute<RegisterAttribute>()?.Connector is { Length: > 0 } invoker ? invoker : type.FullName + "Invoker", true);
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
        }
    }
}
