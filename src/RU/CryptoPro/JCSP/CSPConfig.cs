/*
 * Exposes a Java configuration class to managed code through JNI. Static properties read trust
 * store settings from Java methods that return strings. Static methods run Java initialization
 * routines, passing an Android context and an optional options object by handle. EditConfig is
 * bound in both directions: managed calls go to the Java virtual method, and Java calls on an
 * object created from a managed subclass come back through GetEditConfig_ZHandler and
 * n_EditConfig_Z to the managed override. Every lookup goes through the shared _members table,
 * keyed by Java method name and JNI descriptor.
 */
using System;
using Android.Runtime;

namespace RU.CryptoPro.JCSP
{
    /// <summary>
    /// <para>SDK JCP configurator. </para>
    /// </summary>
    /// <java-name>ru/CryptoPro/JCSP/CSPConfig</java-name>
    [global::Android.Runtime.Register("ru/CryptoPro/JCSP/CSPConfig", DoNotGenerateAcw = true)]
    public class CSPConfig : global::RU.CryptoPro.JCSP.CSPConfigBase, global::RU.CryptoPro.JCSP.ISSLProviderConstants
    {

        /// <summary>
        /// Holds the constant values of the implemented SSL provider constants interface as
        /// compile-time C# constants. They can be read without any Java call.
        /// </summary>
        public static class InterfaceConsts
        {

            /// <summary>
            /// <para>Package name(<c> "ru.CryptoPro.ssl" </c>) for CP SSLprovider. </para>
            /// </summary>
            /// <java-name>CP_SSL_PACKAGE</java-name>
            [Android.Runtime.Register("CP_SSL_PACKAGE")]
            public const string CpSslPackage = "ru.CryptoPro.ssl";

            /// <summary>
            /// <para>Provider name(<c> "ru.CryptoPro.ssl.Provider" </c>) for CP SSLprovider. </para>
            /// </summary>
            /// <java-name>CP_SSL_PROVIDER</java-name>
            [Android.Runtime.Register("CP_SSL_PROVIDER")]
            public const string CpSslProvider = "ru.CryptoPro.ssl.Provider";

            /// <summary>
            /// <para>SSLmanager name (<c> "GostX509" </c>) for SSL protocol. </para>
            /// </summary>
            /// <java-name>SSL_MANAGER_ALGORITHM</java-name>
            [Android.Runtime.Register("SSL_MANAGER_ALGORITHM")]
            public const string SslManagerAlgorithm = "GostX509";

            /// <summary>
            /// <para>Name (<c> "GostTLSv1.2" </c>) for SSL protokol. </para>
            /// </summary>
            /// <java-name>SSL_PROTOCOL</java-name>
            [Android.Runtime.Register("SSL_PROTOCOL")]
            public const string SslProtocol = "GostTLSv1.2";

            /// <summary>
            /// <para>Name (<c> "GostTLSv1.3" </c>) for SSL protokol. </para>
            /// </summary>
            /// <java-name>SSL_PROTOCOL_13</java-name>
            [Android.Runtime.Register("SSL_PROTOCOL_13")]
            public const string SslProtocol13 = "GostTLSv1.3";

            /// <summary>
            /// <para>Name (<c> "JTLS" </c>) of SSL provider. </para>
            /// </summary>
            /// <java-name>SSL_PROVIDER_NAME</java-name>
            [Android.Runtime.Register("SSL_PROVIDER_NAME")]
            public const string SslProviderName = "JTLS";

            /// <summary>
            /// <para>Пакет именни(<c> "ru.CryptoPro.sspiSSL" </c>) SSP SSLprovider. </para>
            /// </summary>
            /// <java-name>SSP_SSL_PACKAGE</java-name>
            [Android.Runtime.Register("SSP_SSL_PACKAGE")]
            public const string SspSslPackage = "ru.CryptoPro.sspiSSL";

            /// <summary>
            /// <para>Provider name (<c> "ru.CryptoPro.sspiSSL.SSPISSL" </c>) for SSPISSL provider. </para>
            /// </summary>
            /// <java-name>SSP_SSL_PROVIDER</java-name>
            [Android.Runtime.Register("SSP_SSL_PROVIDER")]
            public const string SspSslProvider = "ru.CryptoPro.sspiSSL.SSPISSL";
        }

        /// <summary>
        /// <para>Get trust store name. </para>
        /// </summary>
        /// <returns>
        /// <para>Name of trust store. (Example. "filename.bks") </para>
        /// </returns>
        /// <java-name>getBksTrustStore</java-name>
        public static unsafe string BksTrustStore
        {
            [Android.Runtime.Register("getBksTrustStore", "()Ljava/lang/String;", "")]
            get
            {
                // InvokeObjectMethod returns a local reference to a Java String. GetString
                // converts it to a managed string and, because of TransferLocalRef, takes
                // ownership of that reference and releases it.
                return global::Android.Runtime.JNIEnv.GetString(_members.StaticMethods.InvokeObjectMethod("getBksTrustStore.()Ljava/lang/String;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// <para>Get name and path to trust store. </para>
        /// </summary>
        /// <returns>
        /// <para>Name and path to trust store. (Example. "resources/filename.bks") </para>
        /// </returns>
        /// <java-name>getBksTrustStoreFile</java-name>
        public static unsafe string BksTrustStoreFile
        {
            [Android.Runtime.Register("getBksTrustStoreFile", "()Ljava/lang/String;", "")]
            get
            {
                // Same conversion as BksTrustStore, but read from a separate Java method. The
                // value is fetched from Java on every access.
                return global::Android.Runtime.JNIEnv.GetString(_members.StaticMethods.InvokeObjectMethod("getBksTrustStoreFile.()Ljava/lang/String;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// <para>Get password to access trust store. </para>
        /// </summary>
        /// <returns>
        /// <para>Password for trust store. </para>
        /// </returns>
        /// <java-name>getBksTrustStorePassword</java-name>
        public static unsafe string BksTrustStorePassword
        {
            [Android.Runtime.Register("getBksTrustStorePassword", "()Ljava/lang/String;", "")]
            get
            {
                // Builds a new managed string from the Java value on each read. Nothing is stored
                // on the managed side.
                return global::Android.Runtime.JNIEnv.GetString(_members.StaticMethods.InvokeObjectMethod("getBksTrustStorePassword.()Ljava/lang/String;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// <para>Get type (BKS). of trust store. </para>
        /// </summary>
        /// <returns>
        /// <para>Type of trust store. (Example BKS) </para>
        /// </returns>
        /// <java-name>getBksTrustStoreType</java-name>
        public static unsafe string BksTrustStoreType
        {
            [Android.Runtime.Register("getBksTrustStoreType", "()Ljava/lang/String;", "")]
            get
            {
                // Same string conversion as the other trust store properties, bound to
                // getBksTrustStoreType.
                return global::Android.Runtime.JNIEnv.GetString(_members.StaticMethods.InvokeObjectMethod("getBksTrustStoreType.()Ljava/lang/String;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }


        /// <java-name>baseInitJavaProviders</java-name>
        [Android.Runtime.Register("baseInitJavaProviders", "(Lru/CryptoPro/JCSP/ConfigOptions;)V", "")]
        public static unsafe void BaseInitJavaProviders(global::RU.CryptoPro.JCSP.IConfigOptions configOptions)
        {
            // No local reference is created here, because the options object's existing handle is
            // passed directly. The finally block therefore only keeps the object alive.
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // The cast requires the IConfigOptions implementation to be a Java.Lang.Object
                // subclass; any other implementation throws InvalidCastException before Java is
                // called. A null is passed as a zero handle, which Java receives as null.
                __args[0] = new global::Java.Interop.JniArgumentValue(configOptions == null ? IntPtr.Zero : ((global::Java.Lang.Object) configOptions).Handle);
                _members.StaticMethods.InvokeVoidMethod("baseInitJavaProviders.(Lru/CryptoPro/JCSP/ConfigOptions;)V", __args);
            }
            finally
            {
                global::System.GC.KeepAlive(configOptions);
            }
        }

        /// <java-name>baseInitJavaSettings</java-name>
        [Android.Runtime.Register("baseInitJavaSettings", "()V", "")]
        public static unsafe void BaseInitJavaSettings()
        {
            // The Java method takes no arguments, so null is passed instead of an argument buffer.
            _members.StaticMethods.InvokeVoidMethod("baseInitJavaSettings.()V", null);
        }

        /// <summary>
        /// The third Register argument names the connector method. It supplies the callback Java
        /// uses when editConfig runs on an object whose type is a managed subclass.
        /// </summary>
        [Android.Runtime.Register("editConfig", "(Z)V", "GetEditConfig_ZHandler")]
        protected override unsafe void EditConfig(bool needUpdate)
        {
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            __args[0] = new global::Java.Interop.JniArgumentValue(needUpdate);
            // Calls editConfig on this object's Java peer, passing needUpdate as a Java boolean (Z
            // in the descriptor).
            _members.InstanceMethods.InvokeVirtualVoidMethod("editConfig.(Z)V", this, __args);
        }

        /// <java-name>extendedInitJavaSettings</java-name>
        [Android.Runtime.Register("extendedInitJavaSettings", "()V", "")]
        public static unsafe void ExtendedInitJavaSettings()
        {
            // Like BaseInitJavaSettings, this takes no arguments and returns nothing, but it is
            // bound to a separate Java method.
            _members.StaticMethods.InvokeVoidMethod("extendedInitJavaSettings.()V", null);
        }

        /// <java-name>init</java-name>
        [Android.Runtime.Register("init", "(Landroid/content/Context;)I", "")]
        public static unsafe int Init(global::Android.Content.Context context)
        {
            // Returns the Java int result unchanged. Its meaning is set by the Java method, not
            // interpreted here.
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null context is sent as a zero handle. A non-null context passes its existing
                // peer handle, which the KeepAlive in finally keeps valid for the duration of the
                // call.
                __args[0] = new global::Java.Interop.JniArgumentValue(context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                return _members.StaticMethods.InvokeInt32Method("init.(Landroid/content/Context;)I", __args);
            }
            finally
            {
                global::System.GC.KeepAlive(context);
            }
        }

        /// <java-name>initEx</java-name>
        [Android.Runtime.Register("initEx", "(Landroid/content/Context;)I", "")]
        public static unsafe int InitEx(global::Android.Content.Context context)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                // Same marshaling as Init, bound to the Java initEx that takes only a context.
                return _members.StaticMethods.InvokeInt32Method("initEx.(Landroid/content/Context;)I", __args);
            }
            finally
            {
                global::System.GC.KeepAlive(context);
            }
        }

        /// <java-name>initEx</java-name>
        [Android.Runtime.Register("initEx", "(Landroid/content/Context;Lru/CryptoPro/JCSP/ConfigOptions;)I", "")]
        public static unsafe int InitEx(global::Android.Content.Context context, global::RU.CryptoPro.JCSP.IConfigOptions configOptions)
        {
            try
            {
                // Two slots filled in descriptor order: Context first, then ConfigOptions. Either
                // may be null and is then sent as a zero handle.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue(configOptions == null ? IntPtr.Zero : ((global::Java.Lang.Object) configOptions).Handle);
                // The descriptor selects the two-parameter Java overload. The result is returned
                // as is, like the one-parameter form.
                return _members.StaticMethods.InvokeInt32Method("initEx.(Landroid/content/Context;Lru/CryptoPro/JCSP/ConfigOptions;)I", __args);
            }
            finally
            {
                // Both objects stay reachable until the Java call has returned, since only their
                // raw handles are in the buffer.
                global::System.GC.KeepAlive(context);
                global::System.GC.KeepAlive(configOptions);
            }
        }
        /// <summary>
        /// Raw handle of the Java class from _members. The new modifier hides the base class member
        /// of the same name.
        /// </summary>
        internal static new global::System.IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the runtime this class's own member table, not the one of CSPConfigBase.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Returns the handle of the Java class this wrapper is bound to, the same one class_ref
        /// returns.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Reports the managed type registered with _members, which is CSPConfig.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object handle. transfer tells the base class whether this wrapper
        /// now owns that reference.
        /// </summary>
        protected CSPConfig(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Shared member table for this class. Every key in this file resolves against the Java
        /// class name given here.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("ru/CryptoPro/JCSP/CSPConfig", typeof(CSPConfig));
        /// <summary>
        /// Cached callback delegate. GetEditConfig_ZHandler creates it on first request and reuses
        /// it afterwards.
        /// </summary>
        private static global::System.Delegate cb_editConfig_EditConfig_Z_V;

        /// <summary>
        /// Returns the delegate Java calls for editConfig. On the first request it wraps
        /// n_EditConfig_Z through JNINativeWrapper.CreateDelegate, and later requests reuse the
        /// cached instance.
        /// </summary>
        private static global::System.Delegate GetEditConfig_ZHandler()
        {
            if (cb_editConfig_EditConfig_Z_V == null)
                cb_editConfig_EditConfig_Z_V = global::Android.Runtime.JNINativeWrapper.CreateDelegate((_JniMarshal_PPZ_V) n_EditConfig_Z);
            return cb_editConfig_EditConfig_Z_V;
        }

        /// <summary>
        /// Entry point from Java. It looks up the managed peer of native__this with DoNotTransfer,
        /// because that reference belongs to the Java caller, then calls the managed EditConfig, so
        /// a subclass override runs.
        /// </summary>
        private static void n_EditConfig_Z(global::System.IntPtr jnienv, global::System.IntPtr native__this, bool needUpdate)
        {
            global::RU.CryptoPro.JCSP.CSPConfig __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CSPConfig>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.EditConfig(needUpdate);
        }

        /// <summary>
        /// <para>Конструктор по умолчанию. </para>
        /// </summary>
        /// <java-name>
        /// &lt;init&gt;
        /// </java-name>
        [Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe CSPConfig()
            : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // If the handle is already set, for example because the runtime is wrapping a Java
            // object that was created first, no second Java object is made.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() instead of typeof(CSPConfig) lets a managed subclass get a Java
            // object of its own matching class.
            global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Adopts the new local reference as this object's handle, taking ownership of it.
            SetHandle(__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            // Runs the Java no-argument constructor only after the handle is set. Any callback the
            // constructor makes can therefore find this managed object.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

    }
}
