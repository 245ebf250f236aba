/*
 * Exposes the three static constants BLUETOOTH, NFC and USB of the Java class
 * ru/rutoken/rttransport/TokenInterface as static properties. These are the values for the array
 * taken by InitParameters.Builder.SetEnabledTokenInterfaces. The class is sealed and its
 * constructor internal, so instances come only from wrapping Java objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.Rutoken.Rttransport {

	// Metadata.xml XPath class reference: path="/api/package[@name='ru.rutoken.rttransport']/class[@name='TokenInterface']"
	[global::Android.Runtime.Register ("ru/rutoken/rttransport/TokenInterface", DoNotGenerateAcw=true)]
	public sealed class TokenInterface : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/rutoken/rttransport/TokenInterface", typeof (TokenInterface));

		[Register ("BLUETOOTH")]
		public static global::RU.Rutoken.Rttransport.TokenInterface Bluetooth {
			get {
				const string __id = "BLUETOOTH.Lru/rutoken/rttransport/TokenInterface;";
				// Each read fetches the static field anew over JNI and wraps it, taking ownership
				// of the local reference; nothing is cached on the managed side.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.TokenInterface> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("NFC")]
		public static global::RU.Rutoken.Rttransport.TokenInterface Nfc {
			get {
				const string __id = "NFC.Lru/rutoken/rttransport/TokenInterface;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.TokenInterface> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("USB")]
		public static global::RU.Rutoken.Rttransport.TokenInterface Usb {
			get {
				const string __id = "USB.Lru/rutoken/rttransport/TokenInterface;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::RU.Rutoken.Rttransport.TokenInterface> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java reference; transfer says whether the wrapper takes
		/// over that reference.
		/// </summary>
		internal TokenInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
