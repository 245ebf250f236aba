/*
 * Calls two static Java methods of ru/rutoken/rtpcscbridge/RtPcscBridge through JNI. One hands
 * over an Android Context; the other returns the bridge's transport extension as a managed
 * interface. Both go through the one static member table, which resolves each method by its
 * name-and-signature id, and the class is not constructed from here.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.Rutoken.Rtpcscbridge {

	// Metadata.xml XPath class reference: path="/api/package[@name='ru.rutoken.rtpcscbridge']/class[@name='RtPcscBridge']"
	[global::Android.Runtime.Register ("ru/rutoken/rtpcscbridge/RtPcscBridge", DoNotGenerateAcw=true)]
	public class RtPcscBridge : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/rutoken/rtpcscbridge/RtPcscBridge", typeof (RtPcscBridge));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RtPcscBridge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public static unsafe global::RU.Rutoken.Rttransport.IRtTransportExtension TransportExtension {
			// Metadata.xml XPath method reference: path="/api/package[@name='ru.rutoken.rtpcscbridge']/class[@name='RtPcscBridge']/method[@name='getTransportExtension' and count(parameter)=0]"
			[Register ("getTransportExtension", "()Lru/rutoken/rttransport/RtTransportExtension;", "")]
			get {
				const string __id = "getTransportExtension.()Lru/rutoken/rttransport/RtTransportExtension;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Each read makes a new JNI call. TransferLocalRef hands the returned local
				// reference to the wrapper, which takes ownership of it, and a null Java result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.IRtTransportExtension> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.rutoken.rtpcscbridge']/class[@name='RtPcscBridge']/method[@name='setAppContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("setAppContext", "(Landroid/content/Context;)V", "")]
		public static unsafe void SetAppContext (global::Android.Content.Context p0)
		{
			const string __id = "setAppContext.(Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps the managed context alive until the Java call returns, so its handle
				// cannot be finalized mid-call.
				GC.KeepAlive (p0);
			}
		}
	}
}
