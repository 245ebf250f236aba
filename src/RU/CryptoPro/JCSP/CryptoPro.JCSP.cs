/*
 * Exposes a group of Java types to C# through JNI, using the Android runtime's Java.Interop peer
 * machinery. Each of the two invoker classes wraps a Java object known only by its interface.
 * Calls made from C# go out to Java through `JniPeerMembers.InstanceMethods`, using a JNI method
 * name and signature. Calls coming in from Java go through a lazily cached delegate, which calls a
 * static `n_` method, which then calls the managed member. `InitCallbackImpl` binds a concrete
 * Java class whose constructor creates the Java-side object, and `SSLProviderConstants` only holds
 * string constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {
    /// <summary>
    /// DoNotGenerateAcw=true tells the Android build not to emit a Java wrapper class for this
    /// type, so it can only bind to the Java type already named in the attribute.
    /// </summary>
    [global::Android.Runtime.Register ("ru/CryptoPro/JCSP/ConfigOptions", DoNotGenerateAcw=true)]
    internal class IConfigOptionsInvoker : global::Java.Lang.Object, global::RU.CryptoPro.JCSP.IConfigOptions, global::RU.CryptoPro.JCSP.IExtendedOptions {
        /// <summary>
        /// These three delegates start as null and are filled on the first call to their matching
        /// Get…Handler method; after that, the same delegate instance is returned.
        /// </summary>
        static global::System.Delegate? cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z;
        static global::System.Delegate? cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;
        static global::System.Delegate? cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;

        /// <summary>
        /// Gives the raw JNI class handle of the Java interface, read from the same peer-members
        /// object that `JniPeerMembers` returns.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members_ru_CryptoPro_JCSP_ConfigOptions.JniPeerType.PeerReference.Handle; }
        }

#pragma warning disable 0169
        /// <summary>
        /// Wraps `n_IsEnabledSSPITlsProvider` with `JNINativeWrapper.CreateDelegate` once and
        /// caches it, so every later request returns the same delegate instead of allocating a new
        /// one.
        /// </summary>
        static Delegate GetIsEnabledSSPITlsProviderHandler ()
        {
            if (cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z is null)
                cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsEnabledSSPITlsProvider));
            return cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z;
        }

        /// <summary>
        /// Runs when Java calls the method on a managed implementation. The handle is a JNI local
        /// reference owned by the caller, so `DoNotTransfer` leaves its lifetime alone while the
        /// managed peer is looked up.
        /// </summary>
        static bool n_IsEnabledSSPITlsProvider (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsEnabledSSPITlsProvider;
        }
#pragma warning restore 0169

        /// <summary>
        /// The `()Z` descriptor means no arguments and a Java boolean result. The abstract invoke
        /// dispatches virtually on the wrapped Java object, so the concrete Java class's override
        /// runs; the null argument array matches the empty parameter list.
        /// </summary>
        public unsafe bool IsEnabledSSPITlsProvider {
            get {
                const string __id = "isEnabledSSPITlsProvider.()Z";
                return JniPeerMembers.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Follows the same lazy caching pattern as `GetIsEnabledSSPITlsProviderHandler`, but uses
        /// an object-returning marshal delegate because the Java method returns a reference.
        /// </summary>
        static Delegate GetDisableSSPITlsProviderHandler ()
        {
            if (cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ is null)
                cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_DisableSSPITlsProvider));
            return cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;
        }

        /// <summary>
        /// The managed result is turned into a new JNI local reference, because JNI requires the
        /// native method to hand Java a reference that Java then owns.
        /// </summary>
        static IntPtr n_DisableSSPITlsProvider (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.DisableSSPITlsProvider ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls the Java method and wraps the returned reference. `TransferLocalRef` gives the
        /// wrapper ownership of the local reference, so it is not leaked. The null-forgiving
        /// operator means callers get no warning if Java returns null.
        /// </summary>
        public unsafe global::RU.CryptoPro.JCSP.IConfigOptions DisableSSPITlsProvider ()
        {
            const string __id = "disableSSPITlsProvider.()Lru/CryptoPro/JCSP/ConfigOptions;";
            var __rm = JniPeerMembers.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

#pragma warning disable 0169
        /// <summary>
        /// Builds and caches the callback delegate the same way as
        /// `GetDisableSSPITlsProviderHandler`, this time wrapping `n_EnableSSPITlsProvider`.
        /// </summary>
        static Delegate GetEnableSSPITlsProviderHandler ()
        {
            if (cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ is null)
                cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_EnableSSPITlsProvider));
            return cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;
        }

        /// <summary>
        /// Mirrors `n_DisableSSPITlsProvider`: it finds the managed peer without taking ownership,
        /// calls `EnableSSPITlsProvider`, and returns the result as a fresh local reference.
        /// </summary>
        static IntPtr n_EnableSSPITlsProvider (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.EnableSSPITlsProvider ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Uses the same invoke-and-wrap steps as `DisableSSPITlsProvider`. Only the JNI method
        /// name differs; the signature still returns a `ConfigOptions` reference.
        /// </summary>
        public unsafe global::RU.CryptoPro.JCSP.IConfigOptions EnableSSPITlsProvider ()
        {
            const string __id = "enableSSPITlsProvider.()Lru/CryptoPro/JCSP/ConfigOptions;";
            var __rm = JniPeerMembers.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        /// <summary>
        /// Ties the JNI class name to this invoker type. Method lookups by `__id` are resolved and
        /// cached against this Java class.
        /// </summary>
        static readonly JniPeerMembers _members_ru_CryptoPro_JCSP_ConfigOptions = new XAPeerMembers ("ru/CryptoPro/JCSP/ConfigOptions", typeof (IConfigOptionsInvoker));
        static readonly JniPeerMembers _members_ru_CryptoPro_JCSP_ExtendedOptions = new XAPeerMembers ("ru/CryptoPro/JCSP/ExtendedOptions", typeof (IConfigOptionsInvoker));

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Every instance-method call in this class goes through this override, so every one of
            // them resolves against the `ConfigOptions` class.
            get { return _members_ru_CryptoPro_JCSP_ConfigOptions; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // The runtime compares this class handle with the object's real Java class when it
            // decides between virtual and non-virtual dispatch.
            get { return _members_ru_CryptoPro_JCSP_ConfigOptions.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Pairs with `ThresholdClass`: this is the managed type the runtime uses for the same
            // dispatch decision.
            get { return _members_ru_CryptoPro_JCSP_ConfigOptions.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object. `transfer` decides whether this
        /// wrapper takes ownership of the handle, and if so which kind of reference it is.
        /// </summary>
        public IConfigOptionsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }
    }

    /// <summary>
    /// Applies the same invoker pattern to another interface, which has a single int-returning
    /// method and no callbacks that return objects.
    /// </summary>
    [global::Android.Runtime.Register ("ru/CryptoPro/JCSP/JCSPProvider2012Interface", DoNotGenerateAcw=true)]
    internal class IJCSPProvider2012InterfaceInvoker : global::Java.Lang.Object, global::RU.CryptoPro.JCSP.IJCSPProvider2012Interface {
        /// <summary>
        /// Stays null until `GetGetAlgorithmIdentifierHandler` first runs, and is reused after
        /// that.
        /// </summary>
        static global::System.Delegate? cb_getAlgorithmIdentifier_GetAlgorithmIdentifier_I;

        static IntPtr java_class_ref {
            get { return _members_ru_CryptoPro_JCSP_JCSPProvider2012Interface.JniPeerType.PeerReference.Handle; }
        }

#pragma warning disable 0169
        /// <summary>
        /// Creates the native callback delegate for the getter once and returns the cached instance
        /// on every later call.
        /// </summary>
        static Delegate GetGetAlgorithmIdentifierHandler ()
        {
            if (cb_getAlgorithmIdentifier_GetAlgorithmIdentifier_I is null)
                cb_getAlgorithmIdentifier_GetAlgorithmIdentifier_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetAlgorithmIdentifier));
            return cb_getAlgorithmIdentifier_GetAlgorithmIdentifier_I;
        }

        /// <summary>
        /// Runs when Java calls `getAlgorithmIdentifier` on a managed implementation. The int is
        /// passed straight back, with no reference conversion.
        /// </summary>
        static int n_GetAlgorithmIdentifier (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IJCSPProvider2012Interface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.AlgorithmIdentifier;
        }
#pragma warning restore 0169

        /// <summary>
        /// Descriptor `()I` means no arguments and a Java int result. The value comes unchanged
        /// from whichever Java class implements the interface.
        /// </summary>
        public unsafe int AlgorithmIdentifier {
            get {
                const string __id = "getAlgorithmIdentifier.()I";
                return JniPeerMembers.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
            }
        }

        /// <summary>
        /// This is the only peer-members object in this class, so it backs the method lookups as
        /// well as the threshold values below.
        /// </summary>
        static readonly JniPeerMembers _members_ru_CryptoPro_JCSP_JCSPProvider2012Interface = new XAPeerMembers ("ru/CryptoPro/JCSP/JCSPProvider2012Interface", typeof (IJCSPProvider2012InterfaceInvoker));

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Method calls made through this property are resolved against the
            // `JCSPProvider2012Interface` class.
            get { return _members_ru_CryptoPro_JCSP_JCSPProvider2012Interface; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Gives the interface's class handle for the runtime's virtual versus non-virtual
            // dispatch check.
            get { return _members_ru_CryptoPro_JCSP_JCSPProvider2012Interface.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Gives the managed type paired with `ThresholdClass` for that same check.
            get { return _members_ru_CryptoPro_JCSP_JCSPProvider2012Interface.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object. Ownership of the handle follows `transfer`.
        /// </summary>
        public IJCSPProvider2012InterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='InitCallbackImpl']"
    [global::Android.Runtime.Register ("ru/CryptoPro/JCSP/InitCallbackImpl", DoNotGenerateAcw=true)]
    public class InitCallbackImpl : global::Java.Lang.Object {
        /// <summary>
        /// Declared with `new` to hide the inherited `class_ref`, so code inside the assembly gets
        /// this Java class's handle instead.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Method calls on this type resolve against the `InitCallbackImpl` Java class through
            // `_members`.
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            // Gives the class handle used in the runtime's dispatch check between the bound type
            // and managed subclasses.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // Gives the managed type paired with `ThresholdClass`.
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime when a Java instance already exists and only needs a managed
        /// wrapper. It does not create a new Java object.
        /// </summary>
        protected InitCallbackImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Binds the JNI class name to this managed type. Both the constructor lookup and the
        /// threshold properties read from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/InitCallbackImpl", typeof (InitCallbackImpl));

        // Metadata.xml XPath constructor reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='InitCallbackImpl']/constructor[@name='InitCallbackImpl' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe InitCallbackImpl () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means the Java object already exists, for example when Java created
            // it and then activated this managed peer. Going on would create a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Passing `GetType()` lets a managed subclass get its own Java wrapper class allocated
            // instead of the base class. The `()V` signature selects the no-argument Java
            // constructor.
            var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            // The handle is stored before the Java constructor runs, so any call back into managed
            // code during construction can find this peer.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java no-argument constructor on the object allocated above. This finishes
            // the construction that `StartCreateInstance` began.
            _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']"
    [global::System.Obsolete ("Use the 'RU.CryptoPro.JCSP.ISSLProviderConstants' type. This class will be removed in a future release.")]
    [global::Android.Runtime.Register ("mono/internal/ru/CryptoPro/JCSP/SSLProviderConstants", DoNotGenerateAcw=true)]
    public abstract class SSLProviderConstants : global::Java.Lang.Object {
        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='CP_SSL_PACKAGE']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.CpSslPackage'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("CP_SSL_PACKAGE")]
        public const string CpSslPackage = (string) @"ru.CryptoPro.ssl";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='CP_SSL_PROVIDER']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.CpSslProvider'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("CP_SSL_PROVIDER")]
        public const string CpSslProvider = (string) @"ru.CryptoPro.ssl.Provider";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='SSL_MANAGER_ALGORITHM']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.SslManagerAlgorithm'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("SSL_MANAGER_ALGORITHM")]
        public const string SslManagerAlgorithm = (string) @"GostX509";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='SSL_PROTOCOL']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.SslProtocol'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("SSL_PROTOCOL")]
        public const string SslProtocol = (string) @"GostTLSv1.2";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='SSL_PROTOCOL_13']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.SslProtocol13'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("SSL_PROTOCOL_13")]
        public const string SslProtocol13 = (string) @"GostTLSv1.3";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='SSL_PROVIDER_NAME']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.SslProviderName'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("SSL_PROVIDER_NAME")]
        public const string SslProviderName = (string) @"JTLS";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='SSP_SSL_PACKAGE']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.SspSslPackage'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("SSP_SSL_PACKAGE")]
        public const string SspSslPackage = (string) @"ru.CryptoPro.sspiSSL";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='SSLProviderConstants']/field[@name='SSP_SSL_PROVIDER']"
        [global::System.Obsolete ("Use 'RU.CryptoPro.JCSP.ISSLProviderConstants.SspSslProvider'. This class will be removed in a future release.")]
        [global::Android.Runtime.Register ("SSP_SSL_PROVIDER")]
        public const string SspSslProvider = (string) @"ru.CryptoPro.sspiSSL.SSPISSL";

        /// <summary>
        /// Being internal, and the class being abstract, means no code outside this assembly can
        /// create or subclass it. Its string constants are used only as compile-time values, which
        /// are copied into any code that reads them.
        /// </summary>
        internal SSLProviderConstants ()
        {
        }
	}

}
