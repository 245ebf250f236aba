/*
 * Exposes a Java interface for reading and writing a structured value, plus two smaller Java
 * interfaces, as C# interfaces. Each interface member carries a Register attribute that gives the
 * Java method name, its JNI signature and the name of a static handler getter on the invoker
 * class. Calls from C# on a wrapped Java object go through the invoker, which looks up the Java
 * method by name and signature and invokes it. Calls from Java into a managed implementation take
 * the reverse path: the handler getter's delegate runs an n_ method, which finds the managed
 * object and calls its member.
 */
using Android.Runtime;
using System;
using System.IO;
using Java.Interop;

namespace RU.CryptoPro.JCSP.CStructReader
{
	/// <summary>
	/// Wraps a Java object handle that implements the interface but has no managed class of its
	/// own. DoNotGenerateAcw stops a Java-side wrapper class being produced for this type.
	/// </summary>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CStructReader/StructReaderInterface", DoNotGenerateAcw=true)]
	internal class IStructReaderInterfaceInvoker : global::Java.Lang.Object, IStructReaderInterface {

		/// <summary>
		/// Gives the same JNI class handle as ThresholdClass, taken from the shared peer members.
		/// </summary>
		internal static IntPtr java_class_ref {
			get {
				return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "Our interface processor ensures the correct members are preserved.")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.ManagedPeerType; }
		}

		/// <summary>
		/// The transfer argument decides whether this wrapper takes ownership of the incoming JNI
		/// reference or only borrows it.
		/// </summary>
		public IStructReaderInterfaceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Cached marshalling delegate for getAlign; it stays null until the handler getter first
		/// runs, and later calls reuse it.
		/// </summary>
		static Delegate? cb_getAlign_GetAlign_I;
#pragma warning disable 0169
		static Delegate GetGetAlignHandler ()
		{
			if (cb_getAlign_GetAlign_I == null) {
				// Wraps n_GetAlign so native code can call it with the _JniMarshal_PP_I shape: the
				// JNI environment, the Java this pointer and an int result.
				cb_getAlign_GetAlign_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAlign);
			}
			return cb_getAlign_GetAlign_I;
		}

		static int n_GetAlign (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the current JNI call frame. The trailing
			// ! asserts that a managed object is found for it.
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Align;
		}
#pragma warning restore 0169

		public unsafe int Align {
			get {
				// The id is the Java method name followed by its JNI signature; "()I" means no
				// arguments and an int result.
				const string __id = "getAlign.()I";
				// The abstract invoke dispatches virtually on the Java object, and null stands for
				// an empty argument list.
				return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_clear_Clear_V;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear_Clear_V == null) {
				cb_clear_Clear_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			}
			return cb_clear_Clear_V;
		}

		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}
#pragma warning restore 0169

		public unsafe void Clear ()
		{
			// "()V" means no arguments and no return value.
			const string __id = "clear.()V";
			_members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		static Delegate? cb_ifComplete_IfComplete_Z;
#pragma warning disable 0169
		static Delegate GetIfCompleteHandler ()
		{
			if (cb_ifComplete_IfComplete_Z == null) {
				cb_ifComplete_IfComplete_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IfComplete);
			}
			return cb_ifComplete_IfComplete_Z;
		}

		static bool n_IfComplete (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IfComplete ();
		}
#pragma warning restore 0169

		public unsafe bool IfComplete ()
		{
			// "()Z" means no arguments and a boolean result.
			const string __id = "ifComplete.()Z";
			return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
		}

		static Delegate? cb_ifInit_IfInit_Z;
#pragma warning disable 0169
		static Delegate GetIfInitHandler ()
		{
			if (cb_ifInit_IfInit_Z == null) {
				cb_ifInit_IfInit_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IfInit);
			}
			return cb_ifInit_IfInit_Z;
		}

		static bool n_IfInit (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IfInit ();
		}
#pragma warning restore 0169

		public unsafe bool IfInit ()
		{
			// Called the same way as IfComplete, differing only in the Java method name.
			const string __id = "ifInit.()Z";
			return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
		}

		static Delegate? cb_length_Length_I;
#pragma warning disable 0169
		static Delegate GetLengthHandler ()
		{
			if (cb_length_Length_I == null) {
				cb_length_Length_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Length);
			}
			return cb_length_Length_I;
		}

		static int n_Length (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Length ();
		}
#pragma warning restore 0169

		public unsafe int Length ()
		{
			// Same "()I" shape as getAlign, but as a method rather than a property getter.
			const string __id = "length.()I";
			return _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

		static Delegate? cb_read_Read_Ljava_io_InputStream__V;
#pragma warning disable 0169
		static Delegate GetRead_Ljava_io_InputStream_Handler ()
		{
			if (cb_read_Read_Ljava_io_InputStream__V == null) {
				cb_read_Read_Ljava_io_InputStream__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Read_Ljava_io_InputStream_);
			}
			return cb_read_Read_Ljava_io_InputStream__V;
		}

		static void n_Read_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the borrowed Java InputStream handle as a .NET Stream, so the managed Read
			// receives an ordinary Stream.
			var p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Read (p0);
		}
#pragma warning restore 0169

		public unsafe void Read (global::System.IO.Stream p0)
		{
			const string __id = "read.(Ljava/io/InputStream;)V";
			// Creates a local JNI reference to a Java InputStream that reads from the .NET stream
			// p0.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			try {
				// One argument slot on the stack; this use of stackalloc is why the method is
				// marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 reachable until the Java call has returned, so it is not collected
				// while Java is still reading from it.
				GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_setAligned_SetAligned_I_V;
#pragma warning disable 0169
		static Delegate GetSetAligned_IHandler ()
		{
			if (cb_setAligned_SetAligned_I_V == null) {
				cb_setAligned_SetAligned_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAligned_I);
			}
			return cb_setAligned_SetAligned_I_V;
		}

		static void n_SetAligned_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAligned (p0);
		}
#pragma warning restore 0169

		public unsafe void SetAligned (int p0)
		{
			const string __id = "setAligned.(I)V";
			// An int goes to Java by value, so unlike Read and Write there is no reference to free
			// afterwards.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		static Delegate? cb_write_Write_Ljava_io_OutputStream__V;
#pragma warning disable 0169
		static Delegate GetWrite_Ljava_io_OutputStream_Handler ()
		{
			if (cb_write_Write_Ljava_io_OutputStream__V == null) {
				cb_write_Write_Ljava_io_OutputStream__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Write_Ljava_io_OutputStream_);
			}
			return cb_write_Write_Ljava_io_OutputStream__V;
		}

		static void n_Write_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::RU.CryptoPro.JCSP.CStructReader.IStructReaderInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Borrowed Java OutputStream handle presented to the managed Write as a .NET Stream.
			var p0 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Write (p0);
		}
#pragma warning restore 0169

		public unsafe void Write (global::System.IO.Stream p0)
		{
			const string __id = "write.(Ljava/io/OutputStream;)V";
			// Mirrors Read, but uses the output adapter so Java writes land in p0.
			IntPtr native_p0 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// The one peer-member table shared by every invoker member and property above. It is keyed
		/// by the Java class name, and method ids are looked up through it by their id strings.
		/// </summary>
		static readonly JniPeerMembers _members_ru_CryptoPro_JCSP_CStructReader_StructReaderInterface =
			new XAPeerMembers ("ru/CryptoPro/JCSP/CStructReader/StructReaderInterface", typeof (IStructReaderInterfaceInvoker));
	}

	/// <summary>
	/// Besides the Java class name, the attribute names the invoker type, which is used to wrap
	/// Java objects that implement this interface.
	/// </summary>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/CStructReader/StructReaderInterface", "", "RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker")]
	public interface IStructReaderInterface : IJavaObject {

		int Align {
			// The third Register argument names the handler getter, then its type and assembly,
			// separated as "Method:Type, Assembly".
			[global::Android.Runtime.Register ("getAlign", "()I", "GetGetAlignHandler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
			get;
		}

		[global::Android.Runtime.Register ("clear", "()V", "GetClearHandler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
		void Clear ();

		[global::Android.Runtime.Register ("ifComplete", "()Z", "GetIfCompleteHandler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
		bool IfComplete ();

		[global::Android.Runtime.Register ("ifInit", "()Z", "GetIfInitHandler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
		bool IfInit ();

		[global::Android.Runtime.Register ("length", "()I", "GetLengthHandler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
		int Length ();

		[global::Android.Runtime.Register ("read", "(Ljava/io/InputStream;)V", "GetRead_Ljava_io_InputStream_Handler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
		void Read (global::System.IO.Stream p0);

		[global::Android.Runtime.Register ("setAligned", "(I)V", "GetSetAligned_IHandler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
		void SetAligned (int p0);

		[global::Android.Runtime.Register ("write", "(Ljava/io/OutputStream;)V", "GetWrite_Ljava_io_OutputStream_Handler:RU.CryptoPro.JCSP.CStructReader.IStructReaderInterfaceInvoker, Ralnomex.Crypto")]
		void Write (global::System.IO.Stream p0);

	}
}

internal delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);

namespace RU.CryptoPro.JCSP.Key {
	/// <summary>
	/// A Java interface with one method, forget, that takes no arguments and returns nothing.
	/// </summary>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/Key/JCSPForgetKeyPasswordInterface", "", "RU.CryptoPro.JCSP.Key.IJCSPForgetKeyPasswordInterfaceInvoker")]
	public interface IJCSPForgetKeyPasswordInterface : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP.Key']/interface[@name='JCSPForgetKeyPasswordInterface']/method[@name='forget' and count(parameter)=0]"
		[global::Android.Runtime.Register ("forget", "()V", "GetForgetHandler:RU.CryptoPro.JCSP.Key.IJCSPForgetKeyPasswordInterfaceInvoker, Ralnomex.Crypto")]
		void Forget ();
	}

}

namespace RU.CryptoPro.JCSP.Params {
	/// <summary>
	/// Extends IAlgorithmParameterSpec, so an implementation can be passed wherever Java security
	/// APIs take algorithm parameter specs. GetPassword maps "()[C", a char array, and its nullable
	/// return type allows null.
	/// </summary>
	[global::Android.Runtime.Register ("ru/CryptoPro/JCSP/params/PasswordParamsInterface", "", "RU.CryptoPro.JCSP.Params.IPasswordParamsInterfaceInvoker")]
	public interface IPasswordParamsInterface : global::Java.Security.Spec.IAlgorithmParameterSpec {

		// Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP.params']/interface[@name='PasswordParamsInterface']/method[@name='getPassword' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getPassword", "()[C", "GetGetPasswordHandler:RU.CryptoPro.JCSP.Params.IPasswordParamsInterfaceInvoker, Ralnomex.Crypto")]
		char[]? GetPassword ();
	}
}
