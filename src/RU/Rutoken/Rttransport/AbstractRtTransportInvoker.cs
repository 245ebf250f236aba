/*
 * Gives the runtime a concrete type to create when a Java object of the transport class reaches
 * managed code and no managed subclass already wraps it. Each override packs its arguments into a
 * stack-allocated JNI argument array and calls the Java method by its "name.signature" key through
 * this type's own _members table. It then converts the result back. Object arguments cross as raw
 * handles, so each call keeps their wrappers alive until Java returns.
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
/// Registered under the same Java class name as AbstractRtTransport, so Java instances of that
/// class can be wrapped as this type. Being internal, it is hidden from outside code, which sees
/// only the abstract type.
/// </summary>
[global::Android.Runtime.Register ("ru/rutoken/rttransport/AbstractRtTransport", DoNotGenerateAcw=true)]
internal class AbstractRtTransportInvoker : AbstractRtTransport {
	/// <summary>
	/// Only wraps a handle that already exists. This type has no constructor that creates a Java
	/// object.
	/// </summary>
	public AbstractRtTransportInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	/// <summary>
	/// A separate table from the base class's, keyed on the same Java class but on this managed
	/// type. That is why ThresholdType reports the invoker, while ThresholdClass is inherited from
	/// the base.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ru/rutoken/rttransport/AbstractRtTransport", typeof (AbstractRtTransportInvoker));

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
	
	[global::Android.Runtime.Register ("addPcscReaderObserver", "(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)Z", "GetAddPcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler")]
	public override unsafe bool AddPcscReaderObserver (global::RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver? p0)
	{
		// The "name.signature" key picks which Java overload to look up. The method ID found is
		// kept in _members for later calls.
		const string __id = "addPcscReaderObserver.(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)Z";
		try {
			// One slot per Java argument. stackalloc keeps the array on this call's stack with no
			// heap allocation.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null observer goes to Java as a null reference. Otherwise the cast requires p0 to
			// be a Java.Lang.Object, and any other implementation throws InvalidCastException
			// here.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// InvokeAbstractBooleanMethod makes a virtual Java call, so the implementation in the
			// object's actual Java class runs.
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			// Only the raw handle was passed, so without KeepAlive the wrapper could be collected
			// while Java still uses that handle. Placing it in finally keeps this true even when
			// the call throws.
			global::System.GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("disableNfcForegroundDispatch", "(Landroid/app/Activity;)Z", "GetDisableNfcForegroundDispatch_Landroid_app_Activity_Handler")]
	public override unsafe bool DisableNfcForegroundDispatch (global::Android.App.Activity? p0)
	{
		const string __id = "disableNfcForegroundDispatch.(Landroid/app/Activity;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same argument handling as AddPcscReaderObserver: null becomes a Java null, and
			// anything else must be a Java.Lang.Object.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("enableNfcForegroundDispatch", "(Landroid/app/Activity;)Z", "GetEnableNfcForegroundDispatch_Landroid_app_Activity_Handler")]
	public override unsafe bool EnableNfcForegroundDispatch (global::Android.App.Activity? p0)
	{
		const string __id = "enableNfcForegroundDispatch.(Landroid/app/Activity;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("finalize", "(Landroid/content/Context;)Z", "GetFinalize_Landroid_content_Context_Handler")]
	public override unsafe bool Finalize (global::Android.Content.Context? p0)
	{
		const string __id = "finalize.(Landroid/content/Context;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("getNfcIntentFilters", "()[Landroid/content/IntentFilter;", "GetGetNfcIntentFiltersHandler")]
	public override unsafe global::Android.Content.IntentFilter[] GetNfcIntentFilters ()
	{
		const string __id = "getNfcIntentFilters.()[Landroid/content/IntentFilter;";
		// No arguments, so the argument array is null and there is nothing to keep alive.
		var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
		// TransferLocalRef lets GetArray release the returned local reference once it has copied
		// each element into a managed IntentFilter.
		return (global::Android.Content.IntentFilter[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Content.IntentFilter));
	}

	[global::Android.Runtime.Register ("getNfcTagTechLists", "()[[Ljava/lang/String;", "GetGetNfcTagTechListsHandler")]
	public override unsafe string?[][] GetNfcTagTechLists ()
	{
		const string __id = "getNfcTagTechLists.()[[Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
		// Element type string?[] tells GetArray to turn each inner Java String[] into a managed
		// string array, producing the jagged result.
		return (string?[][]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string?[]));
	}

	[global::Android.Runtime.Register ("handleNfcIntent", "(Landroid/content/Intent;)Z", "GetHandleNfcIntent_Landroid_content_Intent_Handler")]
	public override unsafe bool HandleNfcIntent (global::Android.Content.Intent? p0)
	{
		const string __id = "handleNfcIntent.(Landroid/content/Intent;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("initialize", "(Landroid/content/Context;Lru/rutoken/rttransport/InitParameters;)Z", "GetInitialize_Landroid_content_Context_Lru_rutoken_rttransport_InitParameters_Handler")]
	public override unsafe bool Initialize (global::Android.Content.Context? p0, global::RU.Rutoken.Rttransport.InitParameters? p1)
	{
		const string __id = "initialize.(Landroid/content/Context;Lru/rutoken/rttransport/InitParameters;)Z";
		try {
			// Two slots, filled in the same order as the parameters in the JNI signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			global::System.GC.KeepAlive (p0);
			// Both object arguments are kept alive, since Java received only their raw handles.
			global::System.GC.KeepAlive (p1);
		}
	}

	[global::Android.Runtime.Register ("removePcscReaderObserver", "(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)V", "GetRemovePcscReaderObserver_Lru_rutoken_rttransport_RtTransport_PcscReaderObserver_Handler")]
	public override unsafe void RemovePcscReaderObserver (global::RU.Rutoken.Rttransport.IRtTransport.IPcscReaderObserver? p0)
	{
		const string __id = "removePcscReaderObserver.(Lru/rutoken/rttransport/RtTransport$PcscReaderObserver;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The Java method returns void, so there is no result to pass back.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("attachToLifecycle", "(Landroid/app/Application;ZLru/rutoken/rttransport/InitParameters;)Z", "GetAttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_Handler")]
	public override unsafe bool AttachToLifecycle (global::Android.App.Application? p0, bool p1, global::RU.Rutoken.Rttransport.InitParameters? p2)
	{
		const string __id = "attachToLifecycle.(Landroid/app/Application;ZLru/rutoken/rttransport/InitParameters;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The bool is passed by value, so only p0 and p2 need KeepAlive below.
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			global::System.GC.KeepAlive (p0);
			global::System.GC.KeepAlive (p2);
		}
	}

	[global::Android.Runtime.Register ("detachFromLifecycle", "(Landroid/app/Application;)Z", "GetDetachFromLifecycle_Landroid_app_Application_Handler")]
	public override unsafe bool DetachFromLifecycle (global::Android.App.Application? p0)
	{
		const string __id = "detachFromLifecycle.(Landroid/app/Application;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same single-argument pattern as the methods above, here with the Application handle.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			global::System.GC.KeepAlive (p0);
		}
	}

}
