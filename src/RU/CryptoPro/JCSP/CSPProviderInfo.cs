/*
 * Binds a Java class but adds no members beyond the peer bookkeeping that every wrapper has. Its
 * only constructor wraps an existing Java object, so instances come from the runtime wrapping
 * objects received from Java rather than from new.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {

	/// <java-name>
	/// ru/CryptoPro/JCSP/CSPProviderInfo
	/// </java-name>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CSPProviderInfo", DoNotGenerateAcw=true)]
	public class CSPProviderInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/CSPProviderInfo", typeof (CSPProviderInfo));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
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

		protected CSPProviderInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
