/*
 * Exposes a Java class that carries one compile-time feature switch and a no-argument constructor
 * that creates a backing Java object. The switch is a C# constant, so callers read it without any
 * JNI call. The constructor creates a Java instance only when no handle is already attached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP {

	/// <java-name>
	/// ru/CryptoPro/JCSP/Features
	/// </java-name>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/Features", DoNotGenerateAcw=true)]
	public class Features : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/Features", typeof (Features));

		/// <summary>
		/// Callers receive false baked in at compile time. They do not see a changed Java value
		/// until they are recompiled.
		/// </summary>
		[Register ("FEATURE_ALLOW_EXPORT_FOREIGN_BARE_KEY")]
		public const bool FeatureAllowExportForeignBareKey = (bool) false;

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

		protected Features (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// ()V
		/// </java-name>
		[Register (".ctor", "()V", "")]
		public unsafe Features () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the runtime is wrapping an object that Java already created, so
			// only one Java instance exists per peer.
			if (Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
