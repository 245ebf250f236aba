/*
 * Wraps a Java options class so .NET code can read and toggle an SSPI TLS provider flag, and so
 * Java can call back into managed overrides of those members. Outgoing calls go through the shared
 * _members table, which finds Java members by "name.signature" strings. Incoming calls arrive at
 * the static n_ methods. Each of these is reached by a delegate that a Get...Handler method builds
 * on first use and caches in a cb_ field. Default and the two toggle methods hand back Java
 * objects wrapped as IConfigOptions, so the Java side decides whether a toggle returns the same
 * instance or a new one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CSPConfigOptions", DoNotGenerateAcw=true)]
	public class CSPConfigOptions : global::Java.Lang.Object, global::RU.CryptoPro.JCSP.IConfigOptions, global::RU.CryptoPro.JCSP.IExtendedOptions {
		/// <summary>
		/// Cached delegates for Java-to-managed calls, one per overridable member. Each stays null
		/// until its Get...Handler runs for the first time, and is then reused for every later
		/// callback.
		/// </summary>
		private static  global::System.Delegate cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z;
		private static  global::System.Delegate cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;
		private static  global::System.Delegate cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;
		/// <summary>
		/// Binds to the Java class by its JNI name. Every member string passed to it must match the
		/// Java name and JNI signature exactly, or the lookup fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/CSPConfigOptions", typeof (CSPConfigOptions));

		[Register ("DEFAULT")]
		public static global::RU.CryptoPro.JCSP.IConfigOptions Default {
			get {
				// Reads the Java static field on every access and wraps what it finds.
				// TransferLocalRef hands the local reference to the wrapper, which releases it
				// rather than leaving it in the JNI local table.
				return global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (_members.StaticFields.GetObjectValue ("DEFAULT.Lru/CryptoPro/JCSP/ConfigOptions;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// stands for. The runtime uses them to tell an instance of this exact class from one of a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists instead of creating a new
		/// one.
		/// </summary>
		protected CSPConfigOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// ()V
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe CSPConfigOptions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created the object and the runtime activated this
			// managed peer for it. Allocating again here would leave that first Java object
			// without its peer.
			if (Handle != IntPtr.Zero)
				return;

			// Allocation, SetHandle and FinishCreateInstance run in this order so the managed peer
			// owns the new reference before the Java constructor body runs.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static Delegate GetIsEnabledSSPITlsProviderHandler ()
		{
			if (cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z == null)
				cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEnabledSSPITlsProvider);
			return cb_isEnabledSSPITlsProvider_IsEnabledSSPITlsProvider_Z;
		}

		static bool n_IsEnabledSSPITlsProvider (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the JNI caller. The call goes
			// through the virtual property, so a managed override supplies the answer Java
			// receives.
			return global::Java.Lang.Object.GetObject<CSPConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsEnabledSSPITlsProvider;
		}

		/// <java-name>
		/// isEnabledSSPITlsProvider
		/// </java-name>
		public virtual unsafe bool IsEnabledSSPITlsProvider {
			[Register ("isEnabledSSPITlsProvider", "()Z", "GetIsEnabledSSPITlsProviderHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEnabledSSPITlsProvider.()Z", this, null);
			}
		}

		static Delegate GetDisableSSPITlsProviderHandler ()
		{
			if (cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ == null)
				cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_DisableSSPITlsProvider);
			return cb_disableSSPITlsProvider_DisableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;
		}

		static IntPtr n_DisableSSPITlsProvider (IntPtr jnienv, IntPtr native__this)
		{
			// ToLocalJniHandle turns the returned wrapper into a new local reference, which is
			// what the Java caller gets back.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<CSPConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisableSSPITlsProvider ());
		}

		/// <java-name>
		/// disableSSPITlsProvider
		/// </java-name>
		[Register ("disableSSPITlsProvider", "()Lru/CryptoPro/JCSP/ConfigOptions;", "GetDisableSSPITlsProviderHandler")]
		public virtual unsafe global::RU.CryptoPro.JCSP.IConfigOptions DisableSSPITlsProvider ()
		{
			// Calls the Java method virtually and wraps the returned object. The wrapper takes
			// over the local reference through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod ("disableSSPITlsProvider.()Lru/CryptoPro/JCSP/ConfigOptions;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetEnableSSPITlsProviderHandler ()
		{
			if (cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ == null)
				cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_EnableSSPITlsProvider);
			return cb_enableSSPITlsProvider_EnableSSPITlsProvider_Lru_CryptoPro_JCSP_ConfigOptions_;
		}

		static IntPtr n_EnableSSPITlsProvider (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<CSPConfigOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).EnableSSPITlsProvider ());
		}

		/// <java-name>
		/// enableSSPITlsProvider
		/// </java-name>
		[Register ("enableSSPITlsProvider", "()Lru/CryptoPro/JCSP/ConfigOptions;", "GetEnableSSPITlsProviderHandler")]
		public virtual unsafe global::RU.CryptoPro.JCSP.IConfigOptions EnableSSPITlsProvider ()
		{
			return global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.IConfigOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod ("enableSSPITlsProvider.()Lru/CryptoPro/JCSP/ConfigOptions;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
