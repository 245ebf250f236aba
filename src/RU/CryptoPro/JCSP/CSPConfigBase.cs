/*
 * Exposes an abstract Java configuration base class to managed code through JNI. The
 * initializeError instance field and the INSTANCE static field are read and written through JNI
 * field access, and isEmbedded and isInitiated are static queries. editConfig is abstract: a
 * managed subclass implements it and receives Java calls through n_EditConfig_Z.
 * CSPConfigBaseInvoker is a concrete wrapper for Java objects of this type and forwards EditConfig
 * to their Java implementation.
 */
using System;
using Android.Runtime;

namespace RU.CryptoPro.JCSP
{
    /// <summary>
    /// <para>JCP configurator basis class. </para>
    /// </summary>
    /// <java-name>ru/CryptoPro/JCSP/CSPConfigBase</java-name>
    [global::Android.Runtime.Register("ru/CryptoPro/JCSP/CSPConfigBase", DoNotGenerateAcw = true)]
    public abstract class CSPConfigBase : global::Java.Lang.Object
    {

        [Android.Runtime.Register("initializeError")]
        protected int InitializeError
        {
            get
            {
                // Reads the Java int field (descriptor I) on this object each time. No managed
                // copy is kept.
                return _members.InstanceFields.GetInt32Value("initializeError.I", this);
            }
            set
            {
                // Writes straight to the Java field, so Java code sees the change at once.
                _members.InstanceFields.SetValue("initializeError.I", this, value);
            }
        }


        [Android.Runtime.Register("INSTANCE")]
        protected static global::RU.CryptoPro.JCSP.CSPConfigBase Instance
        {
            get
            {
                // Reads the static INSTANCE field and maps its local reference to a managed peer,
                // reusing one already registered for that Java object. TransferLocalRef releases
                // the local reference.
                return global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CSPConfigBase>(_members.StaticFields.GetObjectValue("INSTANCE.Lru/CryptoPro/JCSP/CSPConfigBase;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // Creates a local reference for value so the field can be set. It is deleted in
                // finally whether or not SetValue throws.
                IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.StaticFields.SetValue("INSTANCE.Lru/CryptoPro/JCSP/CSPConfigBase;", new global::Java.Interop.JniObjectReference(native_value));
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }


        /// <java-name>isEmbedded</java-name>
        public static unsafe bool IsEmbedded
        {
            [Android.Runtime.Register("isEmbedded", "()Z", "")]
            get
            {
                // Asks Java on every read. Nothing is cached here.
                return _members.StaticMethods.InvokeBooleanMethod("isEmbedded.()Z", null);
            }
        }

        /// <java-name>isInitiated</java-name>
        public static unsafe bool IsInitiated
        {
            [Android.Runtime.Register("isInitiated", "()Z", "")]
            get
            {
                return _members.StaticMethods.InvokeBooleanMethod("isInitiated.()Z", null);
            }
        }

        /// <summary>
        /// A managed subclass must override this. The connector named in the attribute lets Java
        /// calls to editConfig reach that override.
        /// </summary>
        [Android.Runtime.Register("editConfig", "(Z)V", "GetEditConfig_ZHandler")]
        protected abstract void EditConfig(bool p0);
        internal static new global::System.IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        protected CSPConfigBase(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("ru/CryptoPro/JCSP/CSPConfigBase", typeof(CSPConfigBase));
        private static global::System.Delegate cb_editConfig_EditConfig_Z_V;

        /// <summary>
        /// Builds the callback delegate lazily and caches it, using the same scheme as in
        /// CSPConfig.
        /// </summary>
        private static global::System.Delegate GetEditConfig_ZHandler()
        {
            if (cb_editConfig_EditConfig_Z_V == null)
                cb_editConfig_EditConfig_Z_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate((_JniMarshal_PPZ_V) n_EditConfig_Z);
            return cb_editConfig_EditConfig_Z_V;
        }

        private static void n_EditConfig_Z(global::System.IntPtr jnienv, global::System.IntPtr native__this, bool p0)
        {
            // DoNotTransfer leaves the caller's reference with Java. The lookup finds the managed
            // peer of that Java object, whose override then runs.
            global::RU.CryptoPro.JCSP.CSPConfigBase __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CSPConfigBase>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.EditConfig(p0);
        }

        /// <java-name>
        /// &lt;init&gt;
        /// </java-name>
        [Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe CSPConfigBase()
            : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // Skips Java construction when the runtime has already set the handle.
            if (Handle != IntPtr.Zero)
                return;

            global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

    }


    /// <summary>
    /// Registered under the same Java class as CSPConfigBase. This gives a concrete type that can
    /// wrap a Java CSPConfigBase object, which the abstract class itself cannot.
    /// </summary>
    [global::Android.Runtime.Register("ru/CryptoPro/JCSP/CSPConfigBase", DoNotGenerateAcw = true)]
    internal class CSPConfigBaseInvoker : global::RU.CryptoPro.JCSP.CSPConfigBase
    {

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        [global::Android.Runtime.Register("editConfig", "(Z)V", "GetEditConfig_ZHandler")]
        protected override unsafe void EditConfig(bool p0)
        {
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            __args[0] = new global::Java.Interop.JniArgumentValue(p0);
            // InvokeAbstractVoidMethod calls editConfig through virtual dispatch on the Java
            // object, reaching whichever Java subclass implements it.
            _members.InstanceMethods.InvokeAbstractVoidMethod("editConfig.(Z)V", this, __args);
        }

        public CSPConfigBaseInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// Separate member table bound to CSPConfigBaseInvoker, so ManagedPeerType reports the
        /// invoker type rather than the abstract base.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("ru/CryptoPro/JCSP/CSPConfigBase", typeof(CSPConfigBaseInvoker));
    }

}
