/*
 * Holds build-number constants and static checks of the installed build, and serves as the base
 * class for the algorithm and fix flag classes. Every check runs in Java and only its boolean
 * comes back. None of this code uses the constants, so changing one here does not change any check
 * result.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {

	/// <java-name>
	/// ru/CryptoPro/JCSP/CSPVersionUtility
	/// </java-name>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CSPVersionUtility", DoNotGenerateAcw=true)]
	public class CSPVersionUtility : global::Java.Lang.Object {

		/// <summary>
		/// These are C# constants, so their values are copied into calling assemblies at compile
		/// time. A change on the Java side reaches callers only after they are rebuilt against new
		/// bindings.
		/// </summary>
		[Register ("CSP_BUILD_KOBLITZ")]
		public const int CspBuildKoblitz = (int) 13333;

		[Register ("CSP_BUILD_R1")]
		public const int CspBuildR1 = (int) 11455;

		[Register ("CSP_BUILD_R2")]
		public const int CspBuildR2 = (int) 12000;

		[Register ("CSP_BUILD_SHA3")]
		public const int CspBuildSha3 = (int) 13454;
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/CSPVersionUtility", typeof (CSPVersionUtility));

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

		protected CSPVersionUtility (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// ()V
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe CSPVersionUtility () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// The comparison with 11455, the same number as CspBuildR1, happens in Java. This getter
		/// does not read the constant.
		/// </summary>
		public static unsafe bool IsCSPBuildEqual11455OrLower {
			[Register ("isCSPBuildEqual11455OrLower", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isCSPBuildEqual11455OrLower.()Z", null);
			}
		}

		public static unsafe bool IsCSPBuildEqual12000OrHigher {
			[Register ("isCSPBuildEqual12000OrHigher", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isCSPBuildEqual12000OrHigher.()Z", null);
			}
		}

		public static unsafe bool IsCSPBuildHigher11455 {
			[Register ("isCSPBuildHigher11455", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isCSPBuildHigher11455.()Z", null);
			}
		}

		/// <summary>
		/// Like the other checks, this one is evaluated by a static Java method on every read.
		/// </summary>
		public static unsafe bool IsCSPBuildHigher40 {
			[Register ("isCSPBuildHigher40", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isCSPBuildHigher40.()Z", null);
			}
		}

		public static unsafe bool IsCSPBuildLess12600 {
			[Register ("isCSPBuildLess12600", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isCSPBuildLess12600.()Z", null);
			}
		}
	}
}
