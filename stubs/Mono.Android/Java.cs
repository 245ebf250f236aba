// Stands in for Mono.Android's Java bindings that src/ uses: java.lang Object and Throwable (with the
// errors the stand-in VM raises), java.nio.ByteBuffer, java.util.prefs.Preferences,
// java.security Provider, Security and spec.AlgorithmParameterSpec.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    /// <summary>Managed peer of a Java object; its Handle names the Java-side object.</summary>
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object(IntPtr handle, JniHandleOwnership transfer) => SetHandle(handle, transfer);

        public IntPtr Handle { get; private set; }
        public JniObjectReference PeerReference => new JniObjectReference(Handle);
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        /// <summary>Binds this peer to the Java object, so that GetObject finds it.</summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
                JavaVm.Peers[value] = this;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)JavaVm.Peer(handle, typeof(T));

        public void Dispose()
        {
            JavaVm.Peers.Remove(Handle);
            Handle = IntPtr.Zero;
        }
    }

    /// <summary>A Java exception; those raised by the stand-in VM itself have no Java object.</summary>
    public class Throwable : Exception, IJavaObject, IJavaPeerable
    {
        public Throwable(string message) : base(message) { }

        public IntPtr Handle => IntPtr.Zero;
        public JniObjectReference PeerReference => default;
    }

    public sealed class NoSuchMethodError : Throwable { internal NoSuchMethodError(string message) : base(message) { } }

    public sealed class NoSuchFieldError : Throwable { internal NoSuchFieldError(string message) : base(message) { } }

    public sealed class NoClassDefFoundError : Throwable { internal NoClassDefFoundError(string message) : base(message) { } }
}

namespace Java.Nio
{
    public abstract class ByteBuffer : Java.Lang.Object
    {
        protected ByteBuffer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Java.Util.Prefs
{
    public abstract class Preferences : Java.Lang.Object
    {
        protected Preferences(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Java.Security
{
    public abstract class Provider : Java.Lang.Object
    {
        protected Provider(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public static class Security
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/security/Security", typeof(Security));

        /// <summary>Appends the provider; its 1-based position, or -1 when its name is already installed.</summary>
        public static unsafe int AddProvider(Provider provider)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(provider);
            return _members.StaticMethods.InvokeInt32Method("addProvider.(Ljava/security/Provider;)I", __args);
        }

        public static unsafe Provider GetProvider(string name)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(JNIEnv.NewString(name));
            return Java.Lang.Object.GetObject<Provider>(_members.StaticMethods.InvokeObjectMethod("getProvider.(Ljava/lang/String;)Ljava/security/Provider;", __args).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}

namespace Java.Security.Spec
{
    public interface IAlgorithmParameterSpec : IJavaObject { }
}
