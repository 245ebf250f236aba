/*
 * Exposes a Java logging class to managed code through JNI. Every member looks up a Java static
 * method in the shared _members table, using the method's name and JNI descriptor joined by a dot,
 * and invokes it. The Is...Enabled properties ask Java for a level flag each time they are read.
 * The logging methods turn managed strings and arrays into Java local references and pass them in
 * descriptor order. They release those references in finally blocks, whether or not the Java call
 * throws. Arrays passed to Error and the four-argument Log are copied back after the call, so any
 * change the Java side made to their elements appears in the caller's arrays.
 */
using Android.Runtime;

namespace RU.CryptoPro.JCSP
{
    /// <summary>
    /// <para>CAPI java logger. </para>
    /// </summary>
    /// <java-name>ru/CryptoPro/JCSP/CAPILogger</java-name>
    [global::Android.Runtime.Register("ru/CryptoPro/JCSP/CAPILogger", DoNotGenerateAcw = true)]
    public class CAPILogger : global::RU.CryptoPro.JCSP.NativeAPILogger
    {

        /// <java-name>LOGGER_NAME</java-name>
        [Android.Runtime.Register("LOGGER_NAME")]
        public const string LoggerName = "ru.CryptoPro.JCSP.CAPILogger";

        /// <java-name>SHORT_LOGGER_NAME</java-name>
        [Android.Runtime.Register("SHORT_LOGGER_NAME")]
        public const string ShortLoggerName = "CAPI";

        /// <java-name>isAllEnabled</java-name>
        public static unsafe bool IsAllEnabled
        {
            // Binds this getter to the Java static method isAllEnabled. Its descriptor ()Z means
            // it takes no parameters and returns a boolean.
            [Android.Runtime.Register("isAllEnabled", "()Z", "")]
            get
            {
                // Passing null instead of an argument buffer matches the empty parameter list.
                // Nothing is cached on the managed side, so each read reflects the Java logger's
                // state at that moment.
                return _members.StaticMethods.InvokeBooleanMethod("isAllEnabled.()Z", null);
            }
        }

        /// <java-name>isConfigEnabled</java-name>
        public static unsafe bool IsConfigEnabled
        {
            [Android.Runtime.Register("isConfigEnabled", "()Z", "")]
            get
            {
                // Same pattern as IsAllEnabled. The key string must name a method that exists on
                // the Java class with exactly this descriptor for the lookup to succeed.
                return _members.StaticMethods.InvokeBooleanMethod("isConfigEnabled.()Z", null);
            }
        }

        /// <java-name>isFineEnabled</java-name>
        public static unsafe bool IsFineEnabled
        {
            [Android.Runtime.Register("isFineEnabled", "()Z", "")]
            get
            {
                // Each level property makes its own JNI round trip. A caller that tests several
                // levels in a row pays one call per property.
                return _members.StaticMethods.InvokeBooleanMethod("isFineEnabled.()Z", null);
            }
        }

        /// <java-name>isFinerEnabled</java-name>
        public static unsafe bool IsFinerEnabled
        {
            [Android.Runtime.Register("isFinerEnabled", "()Z", "")]
            get
            {
                // Same pattern as IsAllEnabled, bound to isFinerEnabled.
                return _members.StaticMethods.InvokeBooleanMethod("isFinerEnabled.()Z", null);
            }
        }

        /// <java-name>isFinestEnabled</java-name>
        public static unsafe bool IsFinestEnabled
        {
            [Android.Runtime.Register("isFinestEnabled", "()Z", "")]
            get
            {
                return _members.StaticMethods.InvokeBooleanMethod("isFinestEnabled.()Z", null);
            }
        }

        /// <java-name>isInfoEnabled</java-name>
        public static unsafe bool IsInfoEnabled
        {
            [Android.Runtime.Register("isInfoEnabled", "()Z", "")]
            get
            {
                return _members.StaticMethods.InvokeBooleanMethod("isInfoEnabled.()Z", null);
            }
        }

        /// <java-name>isSevereEnabled</java-name>
        public static unsafe bool IsSevereEnabled
        {
            [Android.Runtime.Register("isSevereEnabled", "()Z", "")]
            get
            {
                return _members.StaticMethods.InvokeBooleanMethod("isSevereEnabled.()Z", null);
            }
        }

        /// <java-name>isWarningEnabled</java-name>
        public static unsafe bool IsWarningEnabled
        {
            [Android.Runtime.Register("isWarningEnabled", "()Z", "")]
            get
            {
                return _members.StaticMethods.InvokeBooleanMethod("isWarningEnabled.()Z", null);
            }
        }

        /// <summary>
        /// <para>Record parameterized error message. </para>
        /// </summary>
        /// <java-name>error</java-name>
        [Android.Runtime.Register("error", "(Ljava/lang/String;[Ljava/lang/Object;I[Ljava/lang/String;)V", "")]
        public static unsafe void Error(string msg, global::Java.Lang.Object[] objs, int errCode, params string[] funcNames)
        {
            // Creates a Java string local reference from msg. It is deleted in the finally block
            // even when the Java call throws.
            global::System.IntPtr native_msg = global::Android.Runtime.JNIEnv.NewString(msg);
            // Builds a Java Object[] local reference whose elements are the Java handles of the
            // managed objects in objs.
            global::System.IntPtr native_objs = global::Android.Runtime.JNIEnv.NewArray<global::Java.Lang.Object>(objs);
            // funcNames is a params array. A call written as Error(msg, objs, 5) arrives here with
            // an empty array, while an explicit null stays null.
            global::System.IntPtr native_funcNames = global::Android.Runtime.JNIEnv.NewArray(funcNames);
            try
            {
                // Four argument slots on the stack, filled in descriptor order: String, Object[],
                // int, String[]. Changing the order would hand values to the wrong Java
                // parameters.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[4];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_msg);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_objs);
                __args[2] = new global::Java.Interop.JniArgumentValue(errCode);
                __args[3] = new global::Java.Interop.JniArgumentValue(native_funcNames);
                _members.StaticMethods.InvokeVoidMethod("error.(Ljava/lang/String;[Ljava/lang/Object;I[Ljava/lang/String;)V", __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_msg);
                // The copy-back and release happen only for a non-null managed array. For a null
                // objs, neither step runs.
                if (objs != null)
                {
                    // Copies the Java array's elements back into objs before the local reference
                    // is deleted. Replacements made by the Java method are thus visible to the
                    // caller.
                    global::Android.Runtime.JNIEnv.CopyArray<global::Java.Lang.Object>(native_objs, objs);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_objs);
                }
                if (funcNames != null)
                {
                    // Same copy-back for the function names, so funcNames ends up holding whatever
                    // strings the Java array holds after the call.
                    global::Android.Runtime.JNIEnv.CopyArray(native_funcNames, funcNames);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_funcNames);
                }
                // Keeps both managed arrays reachable until after the Java call and the copy-back.
                // Without this, the collector could reclaim them while their contents were still
                // being marshaled.
                global::System.GC.KeepAlive(objs);
                global::System.GC.KeepAlive(funcNames);
            }
        }

        /// <summary>
        /// <para>Record fatal error message. </para>
        /// </summary>
        /// <java-name>fatal</java-name>
        [Android.Runtime.Register("fatal", "(Ljava/lang/String;)V", "")]
        public static unsafe void Fatal(string msg)
        {
            // Single-string pattern: one local Java string and one argument slot. The reference is
            // deleted in finally even if the Java method throws.
            global::System.IntPtr native_msg = global::Android.Runtime.JNIEnv.NewString(msg);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_msg);
                _members.StaticMethods.InvokeVoidMethod("fatal.(Ljava/lang/String;)V", __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_msg);
            }
        }

        /// <summary>
        /// <para>Record fatal error message with exception. </para>
        /// </summary>
        /// <java-name>fatal</java-name>
        [Android.Runtime.Register("fatal", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void Fatal(string msg, global::Java.Lang.Throwable e)
        {
            global::System.IntPtr native_msg = global::Android.Runtime.JNIEnv.NewString(msg);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_msg);
                // A null exception is sent as a zero handle, which Java sees as null. Otherwise
                // the existing peer handle is passed without making a new reference, so only
                // native_msg needs deleting.
                __args[1] = new global::Java.Interop.JniArgumentValue(e == null ? global::System.IntPtr.Zero : e.Handle);
                _members.StaticMethods.InvokeVoidMethod("fatal.(Ljava/lang/String;Ljava/lang/Throwable;)V", __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_msg);
                // Keeps e alive until the call returns, because only its raw handle was placed in
                // the argument buffer.
                global::System.GC.KeepAlive(e);
            }
        }

        /// <summary>
        /// <para>Record finer message. </para>
        /// </summary>
        /// <java-name>finer</java-name>
        [Android.Runtime.Register("finer", "(Ljava/lang/String;)V", "")]
        public static unsafe void Finer(string msg)
        {
            // Same marshaling as Fatal(string), bound to the Java finer method.
            global::System.IntPtr native_msg = global::Android.Runtime.JNIEnv.NewString(msg);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_msg);
                _members.StaticMethods.InvokeVoidMethod("finer.(Ljava/lang/String;)V", __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_msg);
            }
        }

        /// <summary>
        /// <para>Record parameterized message. </para>
        /// </summary>
        /// <java-name>log</java-name>
        [Android.Runtime.Register("log", "(Ljava/lang/String;[Ljava/lang/Object;J[Ljava/lang/String;)V", "")]
        public static unsafe void Log(string msg, global::Java.Lang.Object[] objs, long enterTimeInMills, params string[] funcNames)
        {
            // Same marshaling as Error, except that the third argument is a Java long (J in the
            // descriptor) taken from enterTimeInMills.
            global::System.IntPtr native_msg = global::Android.Runtime.JNIEnv.NewString(msg);
            global::System.IntPtr native_objs = global::Android.Runtime.JNIEnv.NewArray<global::Java.Lang.Object>(objs);
            global::System.IntPtr native_funcNames = global::Android.Runtime.JNIEnv.NewArray(funcNames);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[4];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_msg);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_objs);
                // The long goes across unchanged. For example, 1500 arrives in Java as 1500L.
                __args[2] = new global::Java.Interop.JniArgumentValue(enterTimeInMills);
                __args[3] = new global::Java.Interop.JniArgumentValue(native_funcNames);
                _members.StaticMethods.InvokeVoidMethod("log.(Ljava/lang/String;[Ljava/lang/Object;J[Ljava/lang/String;)V", __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_msg);
                if (objs != null)
                {
                    global::Android.Runtime.JNIEnv.CopyArray<global::Java.Lang.Object>(native_objs, objs);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_objs);
                }
                if (funcNames != null)
                {
                    global::Android.Runtime.JNIEnv.CopyArray(native_funcNames, funcNames);
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_funcNames);
                }
                // Same reachability guarantee as in Error, covering the call and the copy-back.
                global::System.GC.KeepAlive(objs);
                global::System.GC.KeepAlive(funcNames);
            }
        }

        /// <summary>
        /// <para>Record message. </para>
        /// </summary>
        /// <java-name>log</java-name>
        [Android.Runtime.Register("log", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void Log(string msg, string enterTimeInMills)
        {
            // In this overload both parameters are strings, including enterTimeInMills, so the
            // descriptor is (String, String). Each parameter gets its own local reference.
            global::System.IntPtr native_msg = global::Android.Runtime.JNIEnv.NewString(msg);
            global::System.IntPtr native_enterTimeInMills = global::Android.Runtime.JNIEnv.NewString(enterTimeInMills);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_msg);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_enterTimeInMills);
                _members.StaticMethods.InvokeVoidMethod("log.(Ljava/lang/String;Ljava/lang/String;)V", __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_msg);
                // Both local references are deleted in finally, so a repeated call does not
                // accumulate references even when Java throws.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_enterTimeInMills);
            }
        }
        /// <summary>
        /// Raw handle of the Java class held by _members, for code that needs the class reference
        /// directly. The new modifier hides the inherited member of the same name.
        /// </summary>
        internal static new global::System.IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the runtime the member table used for JNI lookups on this type. It is hidden from
        /// the debugger and from IntelliSense.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Reports the Java class handle this wrapper is bound to. It comes from the same _members
        /// table as class_ref, so both return the same handle.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Reports the managed type registered with _members, which is CAPILogger.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object. transfer tells the base class whether this wrapper takes
        /// over javaReference or leaves it with its owner.
        /// </summary>
        protected CAPILogger(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Single shared table that binds the Java class name to this managed type. Every member
        /// above resolves its Java method through it. As a static readonly field it is initialized
        /// before any static member of the class first uses it.
        /// </summary>
        private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("ru/CryptoPro/JCSP/CAPILogger", typeof(CAPILogger));
    }
}
