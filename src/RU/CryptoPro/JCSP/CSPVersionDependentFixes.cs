/*
 * Reports, as static flags, whether specific problems are fixed. Each getter calls a Java static
 * method and returns its result uncached. Like CSPVersionDependentAlgorithms, it extends
 * CSPVersionUtility and uses its own _members table, so lookups are made against its own Java
 * class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {

	/// <java-name>
	/// ru/CryptoPro/JCSP/CSPVersionDependentFixes
	/// </java-name>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CSPVersionDependentFixes", DoNotGenerateAcw=true)]
	public class CSPVersionDependentFixes : global::RU.CryptoPro.JCSP.CSPVersionUtility {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/CSPVersionDependentFixes", typeof (CSPVersionDependentFixes));

		/// <summary>
		/// Hides the parent's class_ref so this type reports its own Java class handle.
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

		protected CSPVersionDependentFixes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// ()V
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe CSPVersionDependentFixes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips allocation when the runtime is activating a peer for an object that Java
			// already constructed.
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		public static unsafe bool IsCSPErrorForEnvelopedCMSFixed {
			[Register ("isCSPErrorForEnvelopedCMSFixed", "()Z", "")]
			get {
				// The decision is made entirely in Java, and this getter only forwards the boolean
				// it returns.
				return _members.StaticMethods.InvokeBooleanMethod ("isCSPErrorForEnvelopedCMSFixed.()Z", null);
			}
		}

		public static unsafe bool IsCrossKeyExportFixed {
			[Register ("isCrossKeyExportFixed", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isCrossKeyExportFixed.()Z", null);
			}
		}

		public static unsafe bool IsSystemStoreFixed {
			[Register ("isSystemStoreFixed", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isSystemStoreFixed.()Z", null);
			}
		}
	}
}
