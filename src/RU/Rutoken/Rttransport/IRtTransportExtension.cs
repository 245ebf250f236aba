/*
 * Exposes the Java interface ru.rutoken.rttransport.RtTransportExtension to C# and lets calls
 * cross the JNI boundary in both directions. Managed callers reach Java in one of two ways:
 * through the interface's AttachToLifecycle overloads that have bodies, which invoke the Java
 * method virtually, or through IRtTransportExtensionInvoker, which wraps a Java object handle and
 * invokes the abstract members. When Java calls into a managed implementation, the runtime asks
 * the Get...Handler named in each Register attribute for a cached delegate around an n_ method.
 * That n_ method turns raw JNI handles back into managed objects and forwards the call through the
 * interface. Each outgoing call keeps its object arguments alive until the JNI call returns.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace RU.Rutoken.Rttransport
{

	// Metadata.xml XPath interface reference: path="/api/package[@name='ru.rutoken.rttransport']/interface[@name='RtTransportExtension']"
	[Register ("ru/rutoken/rttransport/RtTransportExtension", "", "RU.Rutoken.Rttransport.IRtTransportExtensionInvoker")]
	public interface IRtTransportExtension : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable, IDisposable
	{
		/// <summary>
		/// Resolves JNI method IDs for the bodied members by their "name.signature" keys; the final
		/// true argument marks the peer type as an interface.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("ru/rutoken/rttransport/RtTransportExtension", typeof (IRtTransportExtension), true);

		/// <summary>
		/// Null until the handler is first requested, then reused so every request gets the same
		/// delegate instance.
		/// </summary>
		private static Delegate? cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application__Z;
		#pragma warning disable 0169
		/// <summary>
		/// Named by the connector string in the Register attribute of the one-argument overload; it
		/// wraps n_AttachToLifecycle_Landroid_app_Application_ in a delegate that can be registered
		/// as the native implementation, creating it only once.
		/// </summary>
		private static Delegate GetAttachToLifecycle_Landroid_app_Application_Handler ()
		{
			if (cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application__Z == null)
				cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AttachToLifecycle_Landroid_app_Application_);
			return cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application__Z;
		}

		/// <summary>
		/// Java-to-managed entry point: rebuilds the managed peer for the receiver and the
		/// Application argument without taking ownership of either JNI reference (DoNotTransfer),
		/// then dispatches through the interface so the implementing type's version runs and its
		/// boolean goes back to Java.
		/// </summary>
		private static bool n_AttachToLifecycle_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_application)
		{
			RU.Rutoken.Rttransport.IRtTransportExtension __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransportExtension> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? application = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_application, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AttachToLifecycle (application);
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.rutoken.rttransport']/interface[@name='RtTransportExtension']/method[@name='attachToLifecycle' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("attachToLifecycle", "(Landroid/app/Application;)Z", "GetAttachToLifecycle_Landroid_app_Application_Handler:RU.Rutoken.Rttransport.IRtTransportExtension, Ralnomex.Crypto")]
		public unsafe bool AttachToLifecycle (global::Android.App.Application application)
		{
			// JNI lookup key: the Java name followed by the signature, here one Application
			// argument and a boolean result; it must match the Java declaration exactly or the
			// method lookup fails.
			const string __id = "attachToLifecycle.(Landroid/app/Application;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Application is sent as a null JNI reference (IntPtr.Zero) instead of
				// reading Handle from it.
				__args [0] = new JniArgumentValue (application == null ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				// Invoked virtually because this body serves any implementing object, so Java
				// dispatches to whatever attachToLifecycle the object's actual class provides.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the managed wrapper reachable until the JNI call finishes, so its handle,
				// already copied into __args, cannot be released by collection while Java is still
				// using it.
				GC.KeepAlive (application);
			}
		}

		/// <summary>
		/// Cache for the two-argument callback delegate; kept apart from the one-argument cache
		/// because the two signatures need different marshal delegate types (_JniMarshal_PPL_Z and
		/// _JniMarshal_PPLZ_Z).
		/// </summary>
		private static Delegate? cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_Z_Z;
		#pragma warning disable 0169
		private static Delegate GetAttachToLifecycle_Landroid_app_Application_ZHandler ()
		{
			if (cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_Z_Z == null)
				cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_Z_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_Z) n_AttachToLifecycle_Landroid_app_Application_Z);
			return cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_Z_Z;
		}

		/// <summary>
		/// Same bridging as the one-argument callback; the boolean flag arrives as a primitive and
		/// is forwarded with no conversion.
		/// </summary>
		private static bool n_AttachToLifecycle_Landroid_app_Application_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_application, bool useAutoNfcHandling)
		{
			RU.Rutoken.Rttransport.IRtTransportExtension __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransportExtension> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? application = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_application, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AttachToLifecycle (application, useAutoNfcHandling);
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.rutoken.rttransport']/interface[@name='RtTransportExtension']/method[@name='attachToLifecycle' and count(parameter)=2 and parameter[1][@type='android.app.Application'] and parameter[2][@type='boolean']]"
		[Register ("attachToLifecycle", "(Landroid/app/Application;Z)Z", "GetAttachToLifecycle_Landroid_app_Application_ZHandler:RU.Rutoken.Rttransport.IRtTransportExtension, Ralnomex.Crypto")]
		public unsafe bool AttachToLifecycle (global::Android.App.Application application, bool useAutoNfcHandling)
		{
			// Differs from the one-argument key only by the Z for the boolean parameter, which is
			// what makes the two overloads resolve to distinct Java methods.
			const string __id = "attachToLifecycle.(Landroid/app/Application;Z)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (application == null ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				// The flag is packed directly as a JNI boolean; only the object argument needs a
				// handle and a KeepAlive.
				__args [1] = new JniArgumentValue (useAutoNfcHandling);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (application);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.rutoken.rttransport']/interface[@name='RtTransportExtension']/method[@name='attachToLifecycle' and count(parameter)=3 and parameter[1][@type='android.app.Application'] and parameter[2][@type='boolean'] and parameter[3][@type='ru.rutoken.rttransport.InitParameters']]"
		[Register ("attachToLifecycle", "(Landroid/app/Application;ZLru/rutoken/rttransport/InitParameters;)Z", "GetAttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_Handler:RU.Rutoken.Rttransport.IRtTransportExtensionInvoker, Ralnomex.Crypto")]
		global::System.Boolean AttachToLifecycle (global::Android.App.Application p0, global::System.Boolean p1, global::RU.Rutoken.Rttransport.InitParameters p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.rutoken.rttransport']/interface[@name='RtTransportExtension']/method[@name='detachFromLifecycle' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("detachFromLifecycle", "(Landroid/app/Application;)Z", "GetDetachFromLifecycle_Landroid_app_Application_Handler:RU.Rutoken.Rttransport.IRtTransportExtensionInvoker, Ralnomex.Crypto")]
		global::System.Boolean DetachFromLifecycle (global::Android.App.Application p0);

	}

	/// <summary>
	/// Wraps a Java object that implements the interface when no managed implementation exists for
	/// it; DoNotGenerateAcw means no Java callable wrapper is produced for this class.
	/// </summary>
	[global::Android.Runtime.Register ("ru/rutoken/rttransport/RtTransportExtension", DoNotGenerateAcw=true)]
	internal class IRtTransportExtensionInvoker : global::Java.Lang.Object, global::RU.Rutoken.Rttransport.IRtTransportExtension {

		/// <summary>
		/// Member table keyed to the invoker type, used for the two members the interface leaves
		/// without a body.
		/// </summary>
		static readonly JniPeerMembers _members_ru_rutoken_rttransport_RtTransportExtension = new XAPeerMembers ("ru/rutoken/rttransport/RtTransportExtension", typeof (IRtTransportExtensionInvoker));

		static IntPtr java_class_ref {
			get {
				return _members_ru_rutoken_rttransport_RtTransportExtension.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Routes Java.Lang.Object's member lookups to the RtTransportExtension table above.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_ru_rutoken_rttransport_RtTransportExtension; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this peer is
		/// bound to; the runtime compares them with the actual type when deciding how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members_ru_rutoken_rttransport_RtTransportExtension.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members_ru_rutoken_rttransport_RtTransportExtension.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing JNI reference; transfer says whether this wrapper takes ownership of
		/// that reference or leaves it with the caller.
		/// </summary>
		public IRtTransportExtensionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// The following are mappings to/from [Register]d methods from XML

		static Delegate? cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z;
		#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the delegate for the three-argument callback; the marshal type
		/// _JniMarshal_PPLZL_Z mirrors the parameter order: object, boolean, object.
		/// </summary>
		static Delegate GetAttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_Handler ()
		{
			if (cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z == null)
				cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_Z) n_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_);
			return cb_attachToLifecycle_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters__Z;
		}

		/// <summary>
		/// Converts both object handles to managed peers, leaving the boolean as is; either object
		/// comes out null when Java passed null.
		/// </summary>
		static bool n_AttachToLifecycle_Landroid_app_Application_ZLru_rutoken_rttransport_InitParameters_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
		{
			RU.Rutoken.Rttransport.IRtTransportExtension __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransportExtension> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::RU.Rutoken.Rttransport.InitParameters? p2 = global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.InitParameters> (native_p2, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AttachToLifecycle (p0, p1, p2);
			return __ret;
		}
		#pragma warning restore 0169

		public unsafe bool AttachToLifecycle (global::Android.App.Application p0, bool p1, global::RU.Rutoken.Rttransport.InitParameters p2)
		{
			// Signature lists the Application, the boolean and the InitParameters in that order;
			// the argument slots below must follow the same order.
			const string __id = "attachToLifecycle.(Landroid/app/Application;ZLru/rutoken/rttransport/InitParameters;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Abstract invocation: Java has no default body here, so the method is looked up
				// on the wrapped object's own class.
				var __rm = _members_ru_rutoken_rttransport_RtTransportExtension.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both object arguments are kept alive, since their handles sit in __args until
				// the call returns.
				GC.KeepAlive (p0);
				GC.KeepAlive (p2);
			}
		}

		static Delegate? cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z;
		#pragma warning disable 0169
		static Delegate GetDetachFromLifecycle_Landroid_app_Application_Handler ()
		{
			if (cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z == null)
				cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DetachFromLifecycle_Landroid_app_Application_);
			return cb_detachFromLifecycle_DetachFromLifecycle_Landroid_app_Application__Z;
		}

		/// <summary>
		/// Forwards Java's detachFromLifecycle call to the managed implementation, which returns a
		/// boolean result to Java.
		/// </summary>
		static bool n_DetachFromLifecycle_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			RU.Rutoken.Rttransport.IRtTransportExtension __this = global::Java.Lang.Object.GetObject<RU.Rutoken.Rttransport.IRtTransportExtension> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.App.Application? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.DetachFromLifecycle (p0);
			return __ret;
		}
		#pragma warning restore 0169

		public unsafe bool DetachFromLifecycle (global::Android.App.Application p0)
		{
			// One Application argument and a boolean result; same argument shape as the
			// one-argument attach, but a different Java method.
			const string __id = "detachFromLifecycle.(Landroid/app/Application;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members_ru_rutoken_rttransport_RtTransportExtension.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Holds the Application wrapper alive until Java has returned.
				GC.KeepAlive (p0);
			}
		}

	}
}
