// Stands in for Mono.Android's android.content.Context, android.app.Application, android.os.Bundle
// and the android.views namespace, as src/ uses them, plus the host's way to make an Application.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Android.App
{
    public class Application : Android.Content.Context
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/app/Application", typeof(Application));

        protected Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        /// <summary>
        /// The host's part (Android makes the application itself): the example and the tests make one
        /// whose files folder is the given one.
        /// </summary>
        public unsafe Application(string filesFolder) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(JNIEnv.NewString(filesFolder));
            SetHandle(_members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;)V", GetType(), __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        protected View(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
