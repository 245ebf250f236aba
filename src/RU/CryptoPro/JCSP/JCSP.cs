/*
 * Exposes the Java class ru/CryptoPro/JCSP/JCSP to managed code as a subclass of JCSPParameters.
 * It exposes the provider's name strings as constants and two Java static fields as properties,
 * and forwards ProviderName, Clone and the one-letter methods to the Java object. All Java calls,
 * and the two static fields, go through the shared _members descriptor, which finds Java members
 * by "name.signature" strings. Each outgoing call turns managed strings or dictionaries into JNI
 * local references, invokes the Java method virtually, and deletes the references in a finally
 * block. The static n_ methods and their Get*Handler factories serve the other direction: they let
 * Java calls on a managed subclass reach that subclass's overrides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace RU.CryptoPro.JCSP
{
    /// <summary>
    /// DoNotGenerateAcw=true means the build emits no Java wrapper for this type, so the Java class
    /// named here must already be present in the app.
    /// </summary>
    [global::Android.Runtime.Register("ru/CryptoPro/JCSP/JCSP", DoNotGenerateAcw=true)]
    public class JCSP : global::RU.CryptoPro.JCSP.JCSPParameters
    {

		/// <summary>
		/// Caches the callback delegate so that it is built at most once per process.
		/// </summary>
		static Delegate? cb_ProviderName_ProviderName_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The name given as the third argument of ProviderName's Register attribute, which the
		/// runtime calls when it wires up an override in a managed subclass. There is no lock, so
		/// two threads may each build an equivalent delegate and the last write wins.
		/// </summary>
		static Delegate GetProviderNameHandler ()
		{
			if (cb_ProviderName_ProviderName_Ljava_lang_String_ == null)
				cb_ProviderName_ProviderName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ProviderName);
			return cb_ProviderName_ProviderName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry point. It looks up the managed peer without taking ownership of
		/// the caller's reference, calls the virtual ProviderName (so an override runs), and
		/// returns its result to Java as a new Java string.
		/// </summary>
		static IntPtr n_ProviderName (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.JCSP> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ProviderName ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("ProviderName", "()Ljava/lang/String;", "GetProviderNameHandler")]
		public virtual unsafe string? ProviderName ()
		{
			// The "name.signature" key lets _members find and cache the JNI method ID, so only the
			// first call pays for the lookup.
			const string __id = "ProviderName.()Ljava/lang/String;";

			// Virtual invocation, so an override of the Java method in a Java subclass is
			// honoured; null means no arguments.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef makes GetString free the returned local reference after reading it,
			// so repeated calls do not fill the JNI local reference table.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate? cb_a_A_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String__V;
#pragma warning disable 0169
		/// <summary>
		/// Handler factory for A(string, string, string), following the same lazy-cache pattern as
		/// GetProviderNameHandler.
		/// </summary>
		static Delegate GetA_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_a_A_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String__V == null)
				cb_a_A_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_A_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_a_A_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String__V;
		}

		/// <summary>
		/// Converts each incoming Java string to a managed string without freeing the caller's
		/// references, then dispatches to the virtual A.
		/// </summary>
		static void n_A_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::RU.CryptoPro.JCSP.JCSP __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.JCSP> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The ! only silences the compiler's nullable warning; it adds no runtime check, so a
			// null Java string still reaches A as null.
			global::System.String? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::System.String? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::System.String? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer)!;
			__this.A (p0, p1, p2);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetA_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		protected virtual unsafe void A (string? p0, string? p1, string? p2)
		{
			// Java overloads share the name "a", so the signature part of this key is what selects
			// the three-string overload rather than the Map one.
			const string __id = "a.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			// Each managed string becomes a new Java string local reference, and each of these
			// must be deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {

				// A fixed-size argument block on the stack avoids a heap allocation; its length
				// must match the three parameters in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even when the Java method throws, so the three string references are freed
				// on every path.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate? cb_a_A_Ljava_util_Map__V;
#pragma warning disable 0169
		/// <summary>
		/// Handler factory for the Map overload of A.
		/// </summary>
		static Delegate GetA_Ljava_util_Map_Handler ()
		{
			if (cb_a_A_Ljava_util_Map__V == null)
				cb_a_A_Ljava_util_Map__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_A_Ljava_util_Map_);
			return cb_a_A_Ljava_util_Map__V;
		}

		/// <summary>
		/// Wraps the incoming java.util.Map as an IDictionary without owning the handle, then calls
		/// the virtual A overload.
		/// </summary>
		static void n_A_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RU.CryptoPro.JCSP.JCSP __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.JCSP> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.A (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("a", "(Ljava/util/Map;)V", "GetA_Ljava_util_Map_Handler")]
		protected virtual unsafe void A (global::System.Collections.IDictionary? p0)
		{
			const string __id = "a.(Ljava/util/Map;)V";
			// Gives a local reference to a java.util.Map for p0, which the finally block must
			// delete.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 reachable until the Java call has returned, so its peer is not
				// collected while the handle is still in use.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_b_B_Ljava_util_Map__V;
#pragma warning disable 0169
		/// <summary>
		/// Handler factory for B, with the same single-Map shape as the Map overload of A.
		/// </summary>
		static Delegate GetB_Ljava_util_Map_Handler ()
		{
			if (cb_b_B_Ljava_util_Map__V == null)
				cb_b_B_Ljava_util_Map__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_B_Ljava_util_Map_);
			return cb_b_B_Ljava_util_Map__V;
		}

		/// <summary>
		/// Same marshalling as n_A_Ljava_util_Map_, dispatching to B.
		/// </summary>
		static void n_B_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RU.CryptoPro.JCSP.JCSP __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.JCSP> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.B (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("b", "(Ljava/util/Map;)V", "GetB_Ljava_util_Map_Handler")]
		protected virtual unsafe void B (global::System.Collections.IDictionary? p0)
		{
			// A distinct Java method "b" with the same (Map) signature as "a"; the name part of
			// the key tells them apart.
			const string __id = "b.(Ljava/util/Map;)V";
			// Same conversion, reference deletion and KeepAlive sequence as the Map overload of A.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_c_C_Ljava_util_Map__V;
#pragma warning disable 0169
		/// <summary>
		/// Handler factory for C.
		/// </summary>
		static Delegate GetC_Ljava_util_Map_Handler ()
		{
			if (cb_c_C_Ljava_util_Map__V == null)
				cb_c_C_Ljava_util_Map__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_C_Ljava_util_Map_);
			return cb_c_C_Ljava_util_Map__V;
		}

		/// <summary>
		/// Same marshalling as the other Map callbacks, dispatching to C.
		/// </summary>
		static void n_C_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RU.CryptoPro.JCSP.JCSP __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.JCSP> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.C (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("c", "(Ljava/util/Map;)V", "GetC_Ljava_util_Map_Handler")]
		protected virtual unsafe void C (global::System.Collections.IDictionary? p0)
		{
			// Java method "c" with a Map parameter; it is forwarded exactly like A and B.
			const string __id = "c.(Ljava/util/Map;)V";
			// The local Map reference is freed and p0 kept alive in the finally block below, as in
			// A and B.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_clone_Clone_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Handler factory for Clone, so a managed override is used when Java calls clone() on a
		/// subclass instance.
		/// </summary>
		static Delegate GetCloneHandler ()
		{
			if (cb_clone_Clone_Ljava_lang_Object_ == null)
				cb_clone_Clone_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Clone);
			return cb_clone_Clone_Ljava_lang_Object_;
		}

		/// <summary>
		/// Returns the managed Clone result to Java as a new local reference; the JNI frame
		/// releases it when the callback returns.
		/// </summary>
		static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.JCSP> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Clone ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("clone", "()Ljava/lang/Object;", "GetCloneHandler")]
		public virtual unsafe global::Java.Lang.Object? Clone ()
		{
			const string __id = "clone.()Ljava/lang/Object;";

			// Calls Java clone() virtually, so the Java subclass's implementation decides what
			// copy is produced.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The result is typed only as Java.Lang.Object, and TransferLocalRef gives the
			// returned local reference to the wrapper.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// C# const strings are copied into the calling assemblies at build time, so code built
		/// against an older value keeps that value until it is recompiled. Register records the
		/// Java field name each constant mirrors.
		/// </summary>
		[global::Android.Runtime.Register ("ADDRESS_BOOK_STORE_NAME")]
		public const string AddressBookStoreName = (string) "AddressBook";

		[global::Android.Runtime.Register ("AES_MAC_NAME")]
		public const string AesMacName = (string) "AES_MAC";

		[global::Android.Runtime.Register ("AES_NAME")]
		public const string AesName = (string) "AES";

		[global::Android.Runtime.Register ("ANDROID_APP_NAME")]
		public const string AndroidAppName = (string) "ru.cprocsp.ACSP";

		[global::Android.Runtime.Register ("CA_STORE_NAME")]
		public const string CaStoreName = (string) "CA";

		[global::Android.Runtime.Register ("CERT_STORE_NAME")]
		public const string CertStoreName = (string) "CertStore";

		[global::Android.Runtime.Register ("CP_AES_MAC_NAME")]
		public const string CpAesMacName = (string) "CP_AES_MAC";

		[global::Android.Runtime.Register ("CP_AES_NAME")]
		public const string CpAesName = (string) "CP_AES";

		[global::Android.Runtime.Register ("CP_DES_MAC_NAME")]
		public const string CpDesMacName = (string) "CP_DES_MAC";

		[global::Android.Runtime.Register ("CP_DES_NAME")]
		public const string CpDesName = (string) "CP_DES";

		/// <summary>
		/// The CP_ names are this prefix joined to the plain names, for example "CP_" + AesName
		/// gives "CP_AES" and "CP_" + TripleDesName gives "CP_3DES".
		/// </summary>
		[global::Android.Runtime.Register ("CP_PREFIX")]
		public const string CpPrefix = (string) "CP_";

		[global::Android.Runtime.Register ("CP_RSA_NAME")]
		public const string CpRsaName = (string) "CP_RSA";

		[global::Android.Runtime.Register ("CP_TRIPLE_DES_112_NAME")]
		public const string CpTripleDes112Name = (string) "CP_3DES_112";

		[global::Android.Runtime.Register ("CP_TRIPLE_DES_NAME")]
		public const string CpTripleDesName = (string) "CP_3DES";

		[global::Android.Runtime.Register ("DES_MAC_NAME")]
		public const string DesMacName = (string) "DES_MAC";

		[global::Android.Runtime.Register ("DES_NAME")]
		public const string DesName = (string) "DES";

		[global::Android.Runtime.Register ("FILE_STORE_NAME")]
		public const string FileStoreName = (string) "FILE";

		[global::Android.Runtime.Register ("GOST_CIPHER_NAME")]
		public const string GostCipherName = (string) "GOST28147";

		[global::Android.Runtime.Register ("GOST_TRANSPORT")]
		public const string GostTransport = (string) "GostTransport";

		[global::Android.Runtime.Register ("GOST_TRANSPORT_K")]
		public const string GostTransportK = (string) "GostTransportK";

		[global::Android.Runtime.Register ("GOST_TRANSPORT_M")]
		public const string GostTransportM = (string) "GostTransportM";

		[global::Android.Runtime.Register ("HARDWARE_RANDOM")]
		public const string HardwareRandom = (string) "HardwareRandom";

		[global::Android.Runtime.Register ("HD_STORE_NAME")]
		public const string HdStoreName = (string) "HDIMAGE";

		[global::Android.Runtime.Register ("HMAC_SHA1_NAME")]
		public const string HmacSha1Name = (string) "HMAC_SHA1";

		/// <summary>
		/// Each HMAC name constant is followed by an OID string constant; this class only stores
		/// the pairs and does no lookup between them.
		/// </summary>
		[global::Android.Runtime.Register ("HMAC_SHA1_OID")]
		public const string HmacSha1Oid = (string) "1.2.840.113549.2.7";

		[global::Android.Runtime.Register ("HMAC_SHA224_NAME")]
		public const string HmacSha224Name = (string) "HMAC_SHA224";

		[global::Android.Runtime.Register ("HMAC_SHA224_OID")]
		public const string HmacSha224Oid = (string) "1.2.840.113549.2.8";

		[global::Android.Runtime.Register ("HMAC_SHA256_NAME")]
		public const string HmacSha256Name = (string) "HMAC_SHA256";

		[global::Android.Runtime.Register ("HMAC_SHA256_OID")]
		public const string HmacSha256Oid = (string) "1.2.840.113549.2.9";

		[global::Android.Runtime.Register ("HMAC_SHA384_NAME")]
		public const string HmacSha384Name = (string) "HMAC_SHA384";

		[global::Android.Runtime.Register ("HMAC_SHA384_OID")]
		public const string HmacSha384Oid = (string) "1.2.840.113549.2.10";

		[global::Android.Runtime.Register ("HMAC_SHA3_224_NAME")]
		public const string HmacSha3224Name = (string) "HMAC_SHA3_224";

		[global::Android.Runtime.Register ("HMAC_SHA3_224_OID")]
		public const string HmacSha3224Oid = (string) "2.16.840.1.101.3.4.2.13";

		[global::Android.Runtime.Register ("HMAC_SHA3_256_NAME")]
		public const string HmacSha3256Name = (string) "HMAC_SHA3_256";

		[global::Android.Runtime.Register ("HMAC_SHA3_256_OID")]
		public const string HmacSha3256Oid = (string) "2.16.840.1.101.3.4.2.14";

		[global::Android.Runtime.Register ("HMAC_SHA3_384_NAME")]
		public const string HmacSha3384Name = (string) "HMAC_SHA3_384";

		[global::Android.Runtime.Register ("HMAC_SHA3_384_OID")]
		public const string HmacSha3384Oid = (string) "2.16.840.1.101.3.4.2.15";

		[global::Android.Runtime.Register ("HMAC_SHA3_512_NAME")]
		public const string HmacSha3512Name = (string) "HMAC_SHA3_512";

		[global::Android.Runtime.Register ("HMAC_SHA3_512_OID")]
		public const string HmacSha3512Oid = (string) "2.16.840.1.101.3.4.2.16";

		[global::Android.Runtime.Register ("HMAC_SHA512_NAME")]
		public const string HmacSha512Name = (string) "HMAC_SHA512";

		[global::Android.Runtime.Register ("HMAC_SHA512_OID")]
		public const string HmacSha512Oid = (string) "1.2.840.113549.2.11";

		[global::Android.Runtime.Register ("MY_STORE_NAME")]
		public const string MyStoreName = (string) "MY";

		[global::Android.Runtime.Register ("PFX_STORE_NAME")]
		public const string PfxStoreName = (string) "PFXSTORE";

		/// <summary>
		/// Ends with a dot, so appending a simple name gives a dotted class name directly:
		/// ProviderPath + "JCSP" is "ru.CryptoPro.JCSP.JCSP".
		/// </summary>
		[global::Android.Runtime.Register ("PROVIDER_PATH")]
		public const string ProviderPath = (string) "ru.CryptoPro.JCSP.";

		[global::Android.Runtime.Register ("REG_STORE_NAME")]
		public const string RegStoreName = (string) "REGISTRY";

		[global::Android.Runtime.Register ("ROOT_STORE_NAME")]
		public const string RootStoreName = (string) "ROOT";

		[global::Android.Runtime.Register ("RSA_NAME")]
		public const string RsaName = (string) "RSA";

		[global::Android.Runtime.Register ("SST_STORE_NAME")]
		public const string SstStoreName = (string) "SST";

		[global::Android.Runtime.Register ("SYMMETRIC_512")]
		public const string Symmetric512 = (string) "SYMMETRIC512";

		[global::Android.Runtime.Register ("TRIPLE_DES_112_NAME")]
		public const string TripleDes112Name = (string) "3DES_112";

		[global::Android.Runtime.Register ("TRIPLE_DES_NAME")]
		public const string TripleDesName = (string) "3DES";

		[global::Android.Runtime.Register ("X9_19_MAC_NAME_IECPADDING")]
		public const string X919MacNameIecpadding = (string) "ANSI_X9_19_IEC_7816_4_PADDING";

		[global::Android.Runtime.Register ("X9_19_MAC_NAME_ZEROPADDING")]
		public const string X919MacNameZeropadding = (string) "ANSI_X9_19_ZERO_PADDING";
		/// <summary>
		/// Unlike the constants above, this is read from the Java static field on every get, so it
		/// reflects the value the Java side set at runtime. Each access does a JNI field read and
		/// builds a new managed string.
		/// </summary>
		[global::Android.Runtime.Register ("ANDROID_APP_STORE")]
		public static string AndroidAppStore {
			get {
				// TransferLocalRef frees the field's local reference after reading it; the ! adds
				// no null check.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("ANDROID_APP_STORE.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ANDROID_APP_STORE_LIB")]
		public static string AndroidAppStoreLib {
			get {
				// Same live static-field read as AndroidAppStore, for ANDROID_APP_STORE_LIB.
				return JNIEnv.GetString (_members.StaticFields.GetObjectValue ("ANDROID_APP_STORE_LIB.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// The Java class handle held by _members; new hides the base class's class_ref, so callers
		/// of this type get JCSP's class rather than the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers? JniPeerMembers {
			// Returns this type's descriptor, so member lookups made through the base class
			// resolve against ru/CryptoPro/JCSP/JCSP.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class used as the threshold for this binding, together with ThresholdType
			// below.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type paired with ThresholdClass; both come from the same _members
			// descriptor.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java instance; transfer says whether this wrapper takes
		/// over the given reference or leaves it to the caller.
		/// </summary>
		protected JCSP (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe JCSP () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this wrapper, so creating
			// another would leave the first orphaned.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() is passed so that a managed subclass creates an instance of its own Java
			// type. The handle is bound with SetHandle before FinishCreateInstance, so this peer
			// can already be found if the Java constructor calls overridden methods.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;DLjava/lang/String;I)V", "")]
		protected unsafe JCSP (string? p0, double p1, string? p2, int p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the parameterless constructor against creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Only the two string arguments need Java local references; the double and int travel
			// by value in the argument block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (p3);
				// Same start, bind, finish order as the parameterless constructor, with the
				// arguments passed to both steps.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;DLjava/lang/String;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;DLjava/lang/String;I)V", this, __args);
			} finally {
				// Frees the two string references whether or not construction succeeds; p1 and p3
				// need no cleanup.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// A single static descriptor that binds this type to the Java class name and caches method
		/// and field IDs under the __id keys. Being static readonly, it is initialized before any
		/// member of the class first uses it.
		/// </summary>
		private static readonly JniPeerMembers _members =  new XAPeerMembers ("ru/CryptoPro/JCSP/JCSP", typeof (JCSP));
    }
}
