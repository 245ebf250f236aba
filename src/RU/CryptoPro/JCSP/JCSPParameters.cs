/*
 * Exposes the Java class ru/CryptoPro/JCSP/JCSPParameters to .NET as a subclass of
 * java.security.Provider, binding no members of its own. The static member table resolves the Java
 * class once and supplies the class handle and managed type used for peer lookup. The protected
 * constructor only wraps an existing Java reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {

	/// <java-name>
	/// ru/CryptoPro/JCSP/JCSPParameters
	/// </java-name>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/JCSPParameters", DoNotGenerateAcw=true)]
	public class JCSPParameters : global::Java.Security.Provider {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/JCSPParameters", typeof (JCSPParameters));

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

		protected JCSPParameters (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
