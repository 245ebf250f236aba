// Stands in for Mono.Android's Android.Runtime: [Register], JNIEnv, JniHandleOwnership, XAPeerMembers,
// IJavaObject, JNINativeWrapper, JavaDictionary and the java.io stream wrappers, as src/ uses them.
using System;
using System.Collections;
using System.IO;
using Java.Interop;

namespace Android.Runtime
{
    /// <summary>The Java name (and signature and connector) a managed type or member stands for.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }

        public RegisterAttribute(string name, string signature, string connector) : this(name) { Connector = connector; }

        public string Name { get; }
        /// <summary>For an interface: its invoker's type name.</summary>
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer,
        TransferLocalRef,
    }

    public interface IJavaObject
    {
        IntPtr Handle { get; }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface = false) : base(jniPeerTypeName, managedPeerType) { }
    }

    public static class JNIEnv
    {
        public static IntPtr NewString(string text) => JavaVm.Ref(JavaVm.NewString(text)).Handle;

        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => (string)JavaVm.Get(handle)?.State;

        /// <summary>Nothing to free: the stand-in VM keeps its objects for the life of the process.</summary>
        public static void DeleteLocalRef(IntPtr handle) { }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

        public static IntPtr NewArray<T>(T[] array)
            => array == null ? IntPtr.Zero : new JavaObject(JavaVm.FindClass("["), Array.ConvertAll<T, object>(array, item => item is IJavaObject peer ? JavaVm.Get(peer.Handle) : item)).Handle;

        /// <summary>Copies the Java array's items back into the managed array.</summary>
        public static void CopyArray<T>(IntPtr source, T[] destination)
        {
            var items = (object[])JavaVm.Get(source).State;
            for (int i = 0; i < destination.Length; i++)
                destination[i] = (T)(items[i] is JavaObject item ? JavaVm.Peer(item.Handle, typeof(T)) : items[i]);
        }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    // java.util.Map and java.io streams are not stood in: nothing the library's calls reach passes them.
    public static class JavaDictionary
    {
        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw NotStoodIn("java/util/Map");
        public static IntPtr ToLocalJniHandle(IDictionary dictionary) => throw NotStoodIn("java/util/Map");
        internal static Exception NotStoodIn(string javaClass) => new NotSupportedException(javaClass + " is not stood in");
    }

    public static class InputStreamInvoker
    {
        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw JavaDictionary.NotStoodIn("java/io/InputStream");
    }

    public static class OutputStreamInvoker
    {
        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => throw JavaDictionary.NotStoodIn("java/io/OutputStream");
    }

    public static class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(Stream stream) => throw JavaDictionary.NotStoodIn("java/io/InputStream");
    }

    public static class OutputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(Stream stream) => throw JavaDictionary.NotStoodIn("java/io/OutputStream");
    }
}
