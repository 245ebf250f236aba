/*
 * Reports, as static flags, whether certain algorithms are available. Each getter calls a Java
 * static method and returns the answer without caching it. The class extends CSPVersionUtility but
 * keeps its own _members and class_ref, so its lookups target its own Java class rather than the
 * parent's.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {

	/// <java-name>
	/// ru/CryptoPro/JCSP/CSPVersionDependentAlgorithms
	/// </java-name>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CSPVersionDependentAlgorithms", DoNotGenerateAcw=true)]
	public class CSPVersionDependentAlgorithms : global::RU.CryptoPro.JCSP.CSPVersionUtility {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/CSPVersionDependentAlgorithms", typeof (CSPVersionDependentAlgorithms));

		/// <summary>
		/// The new modifier hides the base class_ref, so code that uses this class's class_ref gets
		/// its own class handle instead of CSPVersionUtility's.
		/// </summary>
		internal static new IntPtr class_ref {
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

		protected CSPVersionDependentAlgorithms (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// ()V
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe CSPVersionDependentAlgorithms () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when Java created the object first. In that case no second
			// Java instance is allocated.
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		public static unsafe bool IsKoblitzCurveSupported {
			[Register ("isKoblitzCurveSupported", "()Z", "")]
			get {
				// Each read crosses into Java again. Callers that test a flag in a loop pay for a
				// JNI call on every iteration.
				return _members.StaticMethods.InvokeBooleanMethod ("isKoblitzCurveSupported.()Z", null);
			}
		}

		public static unsafe bool IsNoKeyWLockSupported {
			[Register ("isNoKeyWLockSupported", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isNoKeyWLockSupported.()Z", null);
			}
		}

		public static unsafe bool IsOMACForEnvelopedCMSSupported {
			[Register ("isOMACForEnvelopedCMSSupported", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isOMACForEnvelopedCMSSupported.()Z", null);
			}
		}

		public static unsafe bool IsPrivateKeyUsageExtensionInRSAOrCheckedInPFXSupported {
			[Register ("isPrivateKeyUsageExtensionInRSAOrCheckedInPFXSupported", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isPrivateKeyUsageExtensionInRSAOrCheckedInPFXSupported.()Z", null);
			}
		}

		public static unsafe bool IsSHA3Supported {
			[Register ("isSHA3Supported", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isSHA3Supported.()Z", null);
			}
		}
	}
}
