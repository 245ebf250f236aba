/*
 * Wraps the Java ru/rutoken/rttransport/InitParameters and its nested Builder. A caller creates a
 * Builder, chooses the enabled token interfaces with SetEnabledTokenInterfaces, and calls Build to
 * get the InitParameters object. InitParameters itself binds nothing beyond the peer plumbing.
 * Builder and InitParameters each keep their own static member table for their own Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.Rutoken.Rttransport {

	// Metadata.xml XPath class reference: path="/api/package[@name='ru.rutoken.rttransport']/class[@name='InitParameters']"
	[global::Android.Runtime.Register ("ru/rutoken/rttransport/InitParameters", DoNotGenerateAcw=true)]
	public class InitParameters : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='ru.rutoken.rttransport']/class[@name='InitParameters.Builder']"
		[global::Android.Runtime.Register ("ru/rutoken/rttransport/InitParameters$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("ru/rutoken/rttransport/InitParameters$Builder", typeof (Builder));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle is already set when the wrapper is being activated for an existing Java
				// instance. In that case no second Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				// These three steps must run in this order. StartCreateInstance yields the new
				// Java reference, SetHandle binds it to this wrapper and takes the local
				// reference, and FinishCreateInstance completes construction with the wrapper
				// attached.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			[Register ("build", "()Lru/rutoken/rttransport/InitParameters;", "")]
			public unsafe global::RU.Rutoken.Rttransport.InitParameters Build ()
			{
				const string __id = "build.()Lru/rutoken/rttransport/InitParameters;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.InitParameters> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setEnabledTokenInterfaces", "([Lru/rutoken/rttransport/TokenInterface;)Lru/rutoken/rttransport/InitParameters$Builder;", "")]
			public unsafe global::RU.Rutoken.Rttransport.InitParameters.Builder SetEnabledTokenInterfaces (global::RU.Rutoken.Rttransport.TokenInterface[] p0)
			{
				const string __id = "setEnabledTokenInterfaces.([Lru/rutoken/rttransport/TokenInterface;)Lru/rutoken/rttransport/InitParameters$Builder;";
				// The managed array is copied into a new Java array, so changes on either side are
				// not shared until copied back.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Returning a Builder lets calls chain straight into Build.
					return global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.InitParameters.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					if (p0 != null) {
						// Copies the Java array back into p0 and frees the local reference; a null
						// p0 skips both.
						JNIEnv.CopyArray (native_p0, p0);
						JNIEnv.DeleteLocalRef (native_p0);
					}
					GC.KeepAlive (p0);
				}
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/rutoken/rttransport/InitParameters", typeof (InitParameters));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected InitParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
