/*
 * Lets managed code and Java code call each other through one Java transport class. Managed
 * callers reach Java through the abstract members. Java reaches a managed subclass through the
 * static n_ entry points. Each Java method gets three pieces: a cached delegate field, a
 * Get...Handler method that builds that delegate once, and the n_ method it wraps, which turns raw
 * JNI handles back into managed objects and calls the matching abstract member. The Register
 * attribute on each abstract member names the Java method, its JNI signature and the handler,
 * which is how the runtime finds the n_ method.
 */
using System;
using Android.Runtime;
using Java.Interop;
using IntentFilter = Android.Content.IntentFilter;
using Intent = Android.Content.Intent;
using Context = Android.Content.Context;
using Application = Android.App.Application;
using Activity = Android.App.Activity;


namespace RU.Rutoken.Rttransport;

/// <summary>
/// Maps to the Java class named in the Register attribute. DoNotGenerateAcw=true tells the build
/// not to emit a Java wrapper class for this type, because the Java class already exists. Concrete
/// managed subclasses must implement every abstract member, and Java-side calls on such an instance
/// arrive through the n_ methods below.
/// </summary>
[global::Android.Runtime.Register ("ru/rutoken/rttransport/AbstractRtTransport", DoNotGenerateAcw=true)]
public abstract class AbstractRtTransport : global::Java.Lang.Object, global::RU.Rutoken.Rttransport.IRtTransport, global::RU.Rutoken.Rttransport.IRtTransportExtension {
	/// <summary>
	/// One static table per type that holds the Java class reference and caches method IDs. The
	/// class name string is what the class is looked up by, so it must match the Java class
	/// exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ru/rutoken/rttransport/AbstractRtTransport", typeof (AbstractRtTransport));

	/// <summary>
	/// Raw JNI handle of the Java class, read from the same _members table that ThresholdClass
	/// uses.
	/// </summary>
	internal static IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and managed
	/// type this binding level stands for, so the runtime can compare them with the actual type of
	/// an instance.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java object that already exists. transfer says whether the new wrapper takes over
	/// the given JNI reference or leaves it with the caller. AbstractRtTransportInvoker uses this
	/// constructor when the runtime wraps a Java instance.
	/// </summary>
	protected AbstractRtTransport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Creates a new Java object through the no-argument Java constructor "()V". The base call
	/// starts with a zero handle so the steps below can fill it in.
	/// </summary>
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe AbstractRtTransport () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// When Java created the object first and the runtime is now building its managed peer, the
		// handle is already set. A second Java object must not be created, so construction stops
		// here.
		if (Handle != IntPtr.Zero)
			return;

		// Passing GetType() rather than this class makes the allocated Java instance match the
		// concrete managed subclass.
		var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		// TransferLocalRef hands the local reference from the allocation to this wrapper. From
		// here on, Handle is non-zero.
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		// The Java constructor runs only after SetHandle. Any Java code that calls back into
		// managed overrides during construction can therefore already find this wrapper by its
		// handle.
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// Delegate for the Java addPcscReaderObserver callback, built on first request and reused
	/// afterwards. Every cb_ field below follows the same pattern.
	/// </summary>
	static Delegate cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z;
#pragma warning disable 0169
	/// <summary>
	/// Named by the third Register argument on AddPcscReaderObserver. The runtime calls it when it
	/// binds the Java native method for a managed subclass, and the delegate it returns must match
	/// the JNI shape of the n_ method.
	/// </summary>
	static Delegate GetAddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler ()
	{
		// The cast picks the marshal delegate type whose name spells out the JNI shape. In
		// _JniMarshal_PPL_Z, the letters before the underscore are the JNIEnv pointer, the this
		// pointer and one object reference, and the Z after it is a boolean result.
		if (cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z == null)
			cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_);
		return cb_addPcscReaderObserver_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__Z;
	}

	/// <summary>
	/// Java enters here when addPcscReaderObserver is called on a managed subclass instance.
	/// native__this and native_p0 are local references still owned by the caller, hence
	/// DoNotTransfer, and __this resolves to the existing managed peer.
	/// </summary>
	static bool n_AddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The observer comes back typed as the managed interface. A Java null argument reaches the
		// override as null; the ! only quiets nullable analysis.
		var p0 = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		// The override's bool goes straight back to Java as the JNI boolean result.
		bool __ret = __this.AddPcscReaderObserver (p0);
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// The $ in the JNI signature marks PcscReaderObserver as a nested Java type of RtTransport,
	/// which the managed side exposes as IRtTransport.IPcscReaderObserver. The trailing Z means the
	/// method returns a boolean.
	/// </summary>
	[global::Android.Runtime.Register ("addPcscReaderObserver", "(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)Z", "GetAddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler")]
	public abstract bool AddPcscReaderObserver (global::RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver? p0);

	static Delegate cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z;
#pragma warning disable 0169
	static Delegate GetDisableNfcForegroundDispatch_Landroid_app_Activity_Handler ()
	{
		if (cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z == null)
			cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DisableNfcForegroundDispatch_Landroid_app_Activity_);
		return cb_disableNfcForegroundDispatch_DisableNfcForegroundDispatch_Landroid_app_Activity__Z;
	}

	/// <summary>
	/// Same path as the observer entry point, except the argument resolves to an Android Activity.
	/// </summary>
	static bool n_DisableNfcForegroundDispatch_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.DisableNfcForegroundDispatch (p0);
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Paired with EnableNfcForegroundDispatch below, which has the same Activity-in, boolean-out
	/// signature.
	/// </summary>
	[global::Android.Runtime.Register ("disableNfcForegroundDispatch", "(Landroid/app/Activity;)Z", "GetDisableNfcForegroundDispatch_Landroid_app_Activity_Handler")]
	public abstract bool DisableNfcForegroundDispatch (global::Android.App.Activity? p0);

	static Delegate cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z;
#pragma warning disable 0169
	static Delegate GetEnableNfcForegroundDispatch_Landroid_app_Activity_Handler ()
	{
		if (cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z == null)
			cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_EnableNfcForegroundDispatch_Landroid_app_Activity_);
		return cb_enableNfcForegroundDispatch_EnableNfcForegroundDispatch_Landroid_app_Activity__Z;
	}

	static bool n_EnableNfcForegroundDispatch_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.EnableNfcForegroundDispatch (p0);
		return __ret;
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("enableNfcForegroundDispatch", "(Landroid/app/Activity;)Z", "GetEnableNfcForegroundDispatch_Landroid_app_Activity_Handler")]
	public abstract bool EnableNfcForegroundDispatch (global::Android.App.Activity? p0);

	static Delegate cb_finalize_Finalize_Landroid_content_Context__Z;
#pragma warning disable 0169
	static Delegate GetFinalize_Landroid_content_Context_Handler ()
	{
		if (cb_finalize_Finalize_Landroid_content_Context__Z == null)
			cb_finalize_Finalize_Landroid_content_Context__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Finalize_Landroid_content_Context_);
		return cb_finalize_Finalize_Landroid_content_Context__Z;
	}

	/// <summary>
	/// Finalize here binds the Java method "finalize" that takes a Context and returns a boolean.
	/// Because it has a parameter, C# treats it as an ordinary abstract method, not as a
	/// destructor.
	/// </summary>
	static bool n_Finalize_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.Finalize (p0);
		return __ret;
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("finalize", "(Landroid/content/Context;)Z", "GetFinalize_Landroid_content_Context_Handler")]
	public abstract bool Finalize (global::Android.Content.Context? p0);

	static Delegate cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_;
#pragma warning disable 0169
	static Delegate GetGetNfcIntentFiltersHandler ()
	{
		if (cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_ == null)
			cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNfcIntentFilters);
		return cb_getNfcIntentFilters_GetNfcIntentFilters_arrayLandroid_content_IntentFilter_;
	}

	/// <summary>
	/// Apart from this, no arguments come in, so the marshal type is _JniMarshal_PP_L: two pointers
	/// in, one reference out.
	/// </summary>
	static IntPtr n_GetNfcIntentFilters (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// JNIEnv.NewArray copies the managed IntentFilter array into a new Java array and returns
		// its reference. Java receives that as the IntentFilter[] result.
		return JNIEnv.NewArray (__this.GetNfcIntentFilters ());
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("getNfcIntentFilters", "()[Landroid/content/IntentFilter;", "GetGetNfcIntentFiltersHandler")]
	public abstract global::Android.Content.IntentFilter[] GetNfcIntentFilters ();

	static Delegate cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_;
#pragma warning disable 0169
	static Delegate GetGetNfcTagTechListsHandler ()
	{
		if (cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_ == null)
			cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNfcTagTechLists);
		return cb_getNfcTagTechLists_GetNfcTagTechLists_arrayarrayLjava_lang_String_;
	}

	static IntPtr n_GetNfcTagTechLists (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Same conversion for a jagged array: each inner string?[] becomes a Java String[] inside
		// an outer Java array.
		return JNIEnv.NewArray (__this.GetNfcTagTechLists ());
	}
#pragma warning restore 0169

	/// <summary>
	/// The [[ in "()[[Ljava/lang/String;" means an array of String arrays. For example,
	/// {{"a","b"},{"c"}} is an outer array of length 2 holding inner arrays of lengths 2 and 1.
	/// </summary>
	[global::Android.Runtime.Register ("getNfcTagTechLists", "()[[Ljava/lang/String;", "GetGetNfcTagTechListsHandler")]
	public abstract string?[][] GetNfcTagTechLists ();

	static Delegate cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z;
#pragma warning disable 0169
	static Delegate GetHandleNfcIntent_Landroid_content_Intent_Handler ()
	{
		if (cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z == null)
			cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_HandleNfcIntent_Landroid_content_Intent_);
		return cb_handleNfcIntent_HandleNfcIntent_Landroid_content_Intent__Z;
	}

	static bool n_HandleNfcIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.HandleNfcIntent (p0);
		return __ret;
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("handleNfcIntent", "(Landroid/content/Intent;)Z", "GetHandleNfcIntent_Landroid_content_Intent_Handler")]
	public abstract bool HandleNfcIntent (global::Android.Content.Intent? p0);

	static Delegate cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z;
#pragma warning disable 0169
	static Delegate GetInitialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_Handler ()
	{
		if (cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z == null)
			cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_);
		return cb_initialize_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters__Z;
	}

	/// <summary>
	/// Two object arguments come in, so the marshal type gains a second L: _JniMarshal_PPLL_Z.
	/// </summary>
	static bool n_Initialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		// Each argument is resolved separately, so either one may reach the override as null on
		// its own.
		var p1 = global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.InitParameters> (native_p1, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.Initialize (p0, p1);
		return __ret;
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("initialize", "(Landroid/content/Context;Lru/rutoken/rttransport/InitParameters;)Z", "GetInitialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_Handler")]
	public abstract bool Initialize (global::Android.Content.Context? p0, global::RU.Rutoken.Rttransport.InitParameters? p1);

	static Delegate cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V;
#pragma warning disable 0169
	static Delegate GetRemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler ()
	{
		if (cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V == null)
			cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_);
		return cb_removePcscReaderObserver_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver__V;
	}

	/// <summary>
	/// The Java method returns void, so this entry point returns nothing and its marshal type ends
	/// in _V.
	/// </summary>
	static void n_RemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		// Nothing is returned, so the caller learns nothing about whether the observer was
		// registered.
		__this.RemovePcscReaderObserver (p0);
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("removePcscReaderObserver", "(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)V", "GetRemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler")]
	public abstract void RemovePcscReaderObserver (global::RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver? p0);

	static Delegate cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z;
#pragma warning disable 0169
	static Delegate GetAttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_Handler ()
	{
		if (cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z == null)
			cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_Z) n_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_);
		return cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z;
	}

	/// <summary>
	/// p1 arrives as a plain JNI boolean and passes through unchanged, while p0 and p2 need handle
	/// lookups. That gives the PPLZL_Z shape: env, this, reference, boolean and reference in,
	/// boolean out.
	/// </summary>
	static bool n_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		var p2 = global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.InitParameters> (native_p2, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.AttachToLifecycle (p0, p1, p2);
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Takes the Application, a flag and InitParameters. Its counterpart, DetachFromLifecycle,
	/// takes only the Application.
	/// </summary>
	[global::Android.Runtime.Register ("attachToLifecycle", "(Landroid/app/Application;ZLru/rutoken/rttransport/InitParameters;)Z", "GetAttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_Handler")]
	public abstract bool AttachToLifecycle (global::Android.App.Application? p0, bool p1, global::RU.Rutoken.Rttransport.InitParameters? p2);

	static Delegate cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z;
#pragma warning disable 0169
	static Delegate GetDetachFromLifecycle_Landroid_app_Application_Handler ()
	{
		if (cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z == null)
			cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DetachFromLifecycle_Landroid_app_Application_);
		return cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z;
	}

	static bool n_DetachFromLifecycle_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.AbstractRtTransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.DetachFromLifecycle (p0);
		return __ret;
	}
#pragma warning restore 0169

	[global::Android.Runtime.Register ("detachFromLifecycle", "(Landroid/app/Application;)Z", "GetDetachFromLifecycle_Landroid_app_Application_Handler")]
	public abstract bool DetachFromLifecycle (global::Android.App.Application? p0);
}
