/*
 * Exposes a Java configuration class whose state is global: a static INSTANCE field, plus static
 * accessors for the application context, a bio-statistics directory and its logging flag, and
 * checks such as whether the native part is unpacked, embedded or initiated. Every member calls a
 * Java static method or field through _members. Nothing is cached on the .NET side, so each read
 * reflects the current Java state. Init passes an Android Application into Java, and
 * ApplicationContext reads an Application from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RU.CryptoPro.JCSP
{

    [global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CSPInternalConfig", DoNotGenerateAcw=true)]
	public class CSPInternalConfig : global::Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/CSPInternalConfig", typeof (CSPInternalConfig));

		[Register ("INSTANCE")]
		public static global::RU.CryptoPro.JCSP.CSPInternalConfig Instance {
			get {
				// Each read produces a wrapper over a fresh local reference, and that wrapper
				// takes ownership of the reference.
				return global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CSPInternalConfig> (_members.StaticFields.GetObjectValue ("INSTANCE.Lru/CryptoPro/JCSP/CSPInternalConfig;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Creates a temporary local reference for the value and deletes it in finally, so
				// it is freed even when the Java call throws. After SetValue the Java static field
				// holds the object independently of this local reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("INSTANCE.Lru/CryptoPro/JCSP/CSPInternalConfig;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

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

		/// <summary>
		/// This is the only constructor. It wraps an existing Java object, for example the one
		/// returned by Instance.
		/// </summary>
		protected CSPInternalConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public static unsafe global::Android.App.Application ApplicationContext {
			[Register ("getApplicationContext", "()Landroid/app/Application;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Android.App.Application> (_members.StaticMethods.InvokeObjectMethod ("getApplicationContext.()Landroid/app/Application;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public static unsafe string BioStatisticsDirectory {
			[Register ("getBioStatisticsDirectory", "()Ljava/lang/String;", "")]
			get {
				// GetString copies the Java string into a .NET string and, through
				// TransferLocalRef, releases the local reference.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getBioStatisticsDirectory.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setBioStatisticsDirectory", "(Ljava/lang/String;)V", "")]
			set {
				// NewString creates a Java string as a local reference, and the finally block
				// deletes it after the call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// The one-slot argument array lives on the stack and is valid only for the
					// duration of this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.StaticMethods.InvokeVoidMethod ("setBioStatisticsDirectory.(Ljava/lang/String;)V", __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		public static unsafe bool IsCspUnpacked {
			[Register ("isCspUnpacked", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isCspUnpacked.()Z", null);
			}
		}

		public static unsafe bool IsEmbedded {
			[Register ("isEmbedded", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isEmbedded.()Z", null);
			}
		}

		public static unsafe bool IsInitiated {
			[Register ("isInitiated", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isInitiated.()Z", null);
			}
		}

		public static unsafe string StaticCspNativeLibraryPath {
			[Register ("getStaticCspNativeLibraryPath", "()Ljava/lang/String;", "")]
			get {
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getStaticCspNativeLibraryPath.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// init
		/// </java-name>
		[Register ("init", "(Landroid/app/Application;)V", "")]
		public static unsafe void Init (global::Android.App.Application application)
		{
			const string __id = "init.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null application is passed as a zero handle, so the Java method receives null.
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// KeepAlive keeps the wrapper reachable until the Java call returns, so its handle
				// cannot be released while Java is still using it.
				GC.KeepAlive (application);
			}
		}

		/// <java-name>
		/// needLogBioStatistics
		/// </java-name>
		[Register ("needLogBioStatistics", "()Z", "")]
		public static unsafe bool NeedLogBioStatistics ()
		{
			return _members.StaticMethods.InvokeBooleanMethod ("needLogBioStatistics.()Z", null);
		}

		/// <java-name>
		/// setNeedLogBioStatistics
		/// </java-name>
		[Register ("setNeedLogBioStatistics", "(Z)V", "")]
		public static unsafe void SetNeedLogBioStatistics (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is passed as a JNI boolean argument to the static setter.
			__args [0] = new JniArgumentValue (state);
			_members.StaticMethods.InvokeVoidMethod ("setNeedLogBioStatistics.(Z)V", __args);
		}
	}
}
