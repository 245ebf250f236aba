/*
 * Wraps a Java ru.rutoken.rttransport.RtTransport object so managed code can call it through
 * IRtTransport, and bridges calls that Java makes into a managed IRtTransport. Each Java method
 * gets three pieces. An outgoing method packs its arguments into a stack array of JNI values,
 * invokes the Java method by name and signature, and keeps object arguments alive until it
 * returns. A static n_ method rebuilds managed objects from JNI handles and forwards them to the
 * interface. A Get...Handler creates that n_ method's delegate once and caches it. Array results
 * are copied from Java arrays into managed arrays; arrays returned to Java are copied into new
 * Java arrays.
 */
using System;

using Android.App;
using Android.Runtime;
using Java.Interop;


namespace RU.Rutoken.Rttransport
{
	[Register ("ru/rutoken/rttransport/RtTransport", DoNotGenerateAcw=true)]
	internal class IRtTransportInvoker : Java.Lang.Object, IRtTransport
	{
		/// <summary>
		/// Member table for RtTransport; every outgoing call resolves its JNI method ID here by a
		/// "name.signature" key and invokes it abstractly, that is, on the wrapped object's actual
		/// class.
		/// </summary>
		static readonly JniPeerMembers _members_ru_rutoken_rttransport_RtTransport = new XAPeerMembers ("ru/rutoken/rttransport/RtTransport", typeof (IRtTransportInvoker));

		static IntPtr java_class_ref {
			get { return _members_ru_rutoken_rttransport_RtTransport.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points Java.Lang.Object's member lookups at the RtTransport table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_ru_rutoken_rttransport_RtTransport; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java class and managed type this peer is bound
		/// to, which the runtime uses when choosing how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members_ru_rutoken_rttransport_RtTransport.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members_ru_rutoken_rttransport_RtTransport.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing JNI reference; transfer says whether this wrapper now owns that
		/// reference.
		/// </summary>
		public IRtTransportInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}


		/// <summary>
		/// Null until GetAddPcscReaderObserver..._Handler first runs; afterwards every request
		/// reuses it.
		/// </summary>
		static Delegate? cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z;
		/// <summary>
		/// Java-to-managed path for addPcscReaderObserver: rebuilds the receiver and observer peers
		/// without taking ownership of their references, forwards the observer (possibly null), and
		/// returns the implementation's boolean to Java.
		/// </summary>
		static bool n_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver?> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddPcscReaderObserver (p0);
			return __ret;
		}

		/// <summary>
		/// Wraps the n_ method above in a delegate whose marshal type, _JniMarshal_PPL_Z, matches
		/// one object argument and a boolean result.
		/// </summary>
		static Delegate GetAddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler ()
		{
			if (cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z == null)
				cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_);
			return cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z;
		}

		public unsafe bool AddPcscReaderObserver (global::RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver? p0)
		{
			// The $ marks PcscReaderObserver as a type nested inside RtTransport, in JNI naming.
			const string __id = "addPcscReaderObserver.(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The observer is cast to Java.Lang.Object to read its handle, so a non-null
				// observer must be a Java peer object; anything else makes the cast throw before
				// Java is called.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the observer wrapper reachable until Java returns, since only its raw
				// handle was passed.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z;
		/// <summary>
		/// Java-to-managed path for disableNfcForegroundDispatch: converts the Activity handle
		/// (null stays null) and returns the implementation's boolean.
		/// </summary>
		static bool n_DisableNfcForegroundDispatch_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Android.App.Activity?> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.DisableNfcForegroundDispatch (p0);
			return __ret;
		}

		/// <summary>
		/// Creates the disable-dispatch callback delegate once and caches it.
		/// </summary>
		static Delegate GetDisableNfcForegroundDispatch_Landroid_app_Activity_Handler ()
		{
			if (cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z == null)
				cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DisableNfcForegroundDispatch_Landroid_app_Activity_);
			return cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z;
		}

		public unsafe bool DisableNfcForegroundDispatch (Android.App.Activity? p0)
		{
			// Takes one Activity and returns a boolean, matching the enable method's signature so
			// the pair can be called symmetrically on the same Activity.
			const string __id = "disableNfcForegroundDispatch.(Landroid/app/Activity;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Holds the Activity wrapper alive across the JNI call.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z;
		/// <summary>
		/// Java-to-managed path for enableNfcForegroundDispatch; same conversions as the disable
		/// path.
		/// </summary>
		static bool n_EnableNfcForegroundDispatch_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Android.App.Activity?> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.EnableNfcForegroundDispatch (p0);
			return __ret;
		}

		/// <summary>
		/// Creates the enable-dispatch callback delegate once and caches it.
		/// </summary>
		static Delegate GetEnableNfcForegroundDispatch_Landroid_app_Activity_Handler ()
		{
			if (cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z == null)
				cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_EnableNfcForegroundDispatch_Landroid_app_Activity_);
			return cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z;
		}

		public unsafe bool EnableNfcForegroundDispatch (Android.App.Activity? p0)
		{
			// Signature differs from the disable key only in the method name.
			const string __id = "enableNfcForegroundDispatch.(Landroid/app/Activity;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Holds the Activity wrapper alive across the JNI call.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_finalize_Finalize_Landroid_content_Context__Z;
		/// <summary>
		/// Java-to-managed path for finalize(Context): converts the Context, possibly null, and
		/// returns the implementation's boolean.
		/// </summary>
		static bool n_Finalize_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Android.Content.Context?> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Finalize (p0);
			return __ret;
		}

		/// <summary>
		/// Creates the finalize callback delegate once and caches it.
		/// </summary>
		static Delegate GetFinalize_Landroid_content_Context_Handler ()
		{
			if (cb_finalize_Finalize_Landroid_content_Context__Z == null)
				cb_finalize_Finalize_Landroid_content_Context__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Finalize_Landroid_content_Context_);
			return cb_finalize_Finalize_Landroid_content_Context__Z;
		}

		/// <summary>
		/// Calls Java's finalize(Context); because it takes a Context and returns a boolean, it is
		/// a separate method from the garbage collector's parameterless finalizer.
		/// </summary>
		public unsafe bool Finalize (Android.Content.Context? p0)
		{
			const string __id = "finalize.(Landroid/content/Context;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the Context wrapper alive until Java has returned.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_;
		#pragma warning disable 0169
		/// <summary>
		/// Caches a delegate of type _JniMarshal_PP_L: no arguments beyond the environment and
		/// receiver, and an object (array) result.
		/// </summary>
		static Delegate GetGetNfcIntentFiltersHandler ()
		{
			if (cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_ == null)
				cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNfcIntentFilters);
			return cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_;
		}

		/// <summary>
		/// Copies the managed IntentFilter array into a new Java array, whose reference is what
		/// Java receives.
		/// </summary>
		static IntPtr n_GetNfcIntentFilters (IntPtr jnienv, IntPtr native__this)
		{
			RU.Rutoken.Rttransport.IRtTransport __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.GetNfcIntentFilters ());
		}
		#pragma warning restore 0169

		public unsafe global::Android.Content.IntentFilter?[]? GetNfcIntentFilters ()
		{
			const string __id = "getNfcIntentFilters.()[Landroid/content/IntentFilter;";

			// Passes null for the arguments because the method takes none.
			var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// TransferLocalRef hands ownership of the returned local reference to GetArray, which
			// copies the elements into a managed IntentFilter array.
			return (global::Android.Content.IntentFilter?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Content.IntentFilter));
		}

		static Delegate? cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_;
		#pragma warning disable 0169
		/// <summary>
		/// Creates the tech-list callback delegate once and caches it.
		/// </summary>
		static Delegate GetGetNfcTagTechListsHandler ()
		{
			if (cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_ == null)
				cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNfcTagTechLists);
			return cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_;
		}

		static IntPtr n_GetNfcTagTechLists (IntPtr jnienv, IntPtr native__this)
		{
			RU.Rutoken.Rttransport.IRtTransport __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the jagged string array into a new Java String[][] for the return value.
			return JNIEnv.NewArray (__this.GetNfcTagTechLists ());
		}
		#pragma warning restore 0169

		public unsafe string[][]? GetNfcTagTechLists ()
		{
			// [[Ljava/lang/String; is a Java array of String arrays.
			const string __id = "getNfcTagTechLists.()[[Ljava/lang/String;";

			var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Passing string[] as the element type converts each inner Java array as well,
			// yielding a jagged array with one inner array per tech list.
			return (string[][]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string[]));
		}

		static Delegate? cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z;
		/// <summary>
		/// Java-to-managed path for handleNfcIntent: converts the Intent (null stays null) and
		/// returns the implementation's boolean.
		/// </summary>
		static bool n_HandleNfcIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Android.Content.Intent?> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HandleNfcIntent (p0);
			return __ret;
		}

		/// <summary>
		/// Creates the handleNfcIntent callback delegate once and caches it.
		/// </summary>
		static Delegate GetHandleNfcIntent_Landroid_content_Intent_Handler ()
		{
			if (cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z == null)
				cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_HandleNfcIntent_Landroid_content_Intent_);
			return cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z;
		}

		public unsafe bool HandleNfcIntent (Android.Content.Intent? p0)
		{
			// One Intent argument, boolean result.
			const string __id = "handleNfcIntent.(Landroid/content/Intent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the Intent wrapper alive until Java has returned.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z;
		/// <summary>
		/// Java-to-managed path for initialize: converts the Context and the InitParameters
		/// separately, each possibly null, and returns the implementation's boolean.
		/// </summary>
		static bool n_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<Android.Content.Context?> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.InitParameters?> (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Initialize (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Caches a delegate of type _JniMarshal_PPLL_Z, matching two object arguments and a
		/// boolean result.
		/// </summary>
		static Delegate GetInitialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_Handler ()
		{
			if (cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z == null)
				cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_);
			return cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z;
		}

		public unsafe bool Initialize (Android.Content.Context? p0, global::RU.Rutoken.Rttransport.InitParameters? p1)
		{
			// Argument order in this signature, Context then InitParameters, must match the slots
			// filled below.
			const string __id = "initialize.(Landroid/content/Context;Lru/rutoken/rttransport/InitParameters;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Both handles are passed in one call; a null argument goes as IntPtr.Zero rather
				// than being dereferenced.
				var __rm = _members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both wrappers stay reachable until the call returns, since only their handles
				// were copied into __args.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V;
		/// <summary>
		/// Java-to-managed path for removePcscReaderObserver; unlike add, nothing is returned to
		/// Java.
		/// </summary>
		static void n_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver?> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemovePcscReaderObserver (p0);
		}

		/// <summary>
		/// Uses _JniMarshal_PPL_V because the Java method returns void.
		/// </summary>
		static Delegate GetRemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler ()
		{
			if (cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V == null)
				cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_);
			return cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V;
		}

		public unsafe void RemovePcscReaderObserver (global::RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver? p0)
		{
			// Signature ends in V, so the call below uses the void invoke and has no result to
			// return.
			const string __id = "removePcscReaderObserver.(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members_ru_rutoken_rttransport_RtTransport.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the observer wrapper alive until Java has finished.
				GC.KeepAlive (p0);
			}
		}

	}
}
