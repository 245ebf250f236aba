/*
 * Gives managed code static access to a Java logging class, with one C# member per Java overload,
 * and forwards each call through JNI to the static Java method of the same name. Every call goes
 * through the single _members table, which finds the Java class and looks up each method by a key
 * built from its Java name and JNI signature. Methods with arguments turn strings and arrays into
 * new local JNI references, pack all arguments into a stack buffer in Java parameter order,
 * invoke, then release or copy back in a finally block, so cleanup also runs when the Java call
 * throws. The class holds no state besides _members and two constants, so whatever a call records
 * or decides is done by the Java method.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Nio;
using Java.Util;
using Java.Util.Prefs;
using System;

namespace RU.CryptoPro.JCSP {
    // Metadata.xml XPath class reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']"
    [global::Android.Runtime.Register ("ru/CryptoPro/JCSP/JCSPLogger", DoNotGenerateAcw=true)]
    public class JCSPLogger : global::Java.Lang.Object {
        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/field[@name='LOGGER_NAME']"
        [global::Android.Runtime.Register ("LOGGER_NAME")]
        public const string LoggerName = "ru.CryptoPro.JCSP.JCSPLogger";

        // Metadata.xml XPath field reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/field[@name='SHORT_LOGGER_NAME']"
        [global::Android.Runtime.Register ("SHORT_LOGGER_NAME")]
        public const string ShortLoggerName = "JCSP";
        
        /// <summary>
        /// The single lookup table for this binding: it ties the JNI class path, which uses slashes
        /// where LoggerName uses dots, to this managed type. Every static method and property
        /// below, and the JniPeerMembers, ThresholdClass and ThresholdType overrides, read through
        /// it, so changing the path here retargets every call at once.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("ru/CryptoPro/JCSP/JCSPLogger", typeof (JCSPLogger));

        /// <summary>
        /// JNI handle of the Java class, internal so the rest of the assembly can reach it; the new
        /// modifier hides the base class's member of the same name, so code going through this type
        /// gets this Java class rather than the base class's.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Handed to the Java.Lang.Object base so any JNI work it does for an instance of this type
        /// uses this class's table rather than the base's; the two attributes only hide this
        /// plumbing from debuggers and editor completion.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// With ThresholdType below, tells the base class which Java class and which managed type
        /// this binding stands for; both are read from _members, so they always describe the same
        /// pair.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when an existing Java reference has to be wrapped in a managed object; transfer
        /// tells the base whether the wrapper takes ownership of that handle or only borrows it.
        /// This type declares no public constructor, so managed callers reach it only through its
        /// static members.
        /// </summary>
        protected JCSPLogger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Each Is...Enabled getter calls the Java side on every read and caches nothing, so a
        /// level change made in Java is seen on the next read. In the key, "()Z" is the JNI
        /// signature for no parameters and a boolean result, and null stands for the empty argument
        /// list.
        /// </summary>
        public static unsafe bool IsAllEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isAllEnabled' and count(parameter)=0]"
            [Register ("isAllEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isAllEnabled.()Z", null);
            }
        }

        /// <summary>
        /// This class has no Config logging method, so this getter is the only Config member in the
        /// binding; it follows the same path as IsAllEnabled with a different key.
        /// </summary>
        public static unsafe bool IsConfigEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isConfigEnabled' and count(parameter)=0]"
            [Register ("isConfigEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isConfigEnabled.()Z", null);
            }
        }

        /// <summary>
        /// Test this before calling FineFormat with many arguments: the params array is turned into
        /// a Java Object[] and copied back on every call, before the Java method gets any chance to
        /// drop the message.
        /// </summary>
        public static unsafe bool IsFineEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isFineEnabled' and count(parameter)=0]"
            [Register ("isFineEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isFineEnabled.()Z", null);
            }
        }

        /// <summary>
        /// Finer accepts only a finished string, so reading this first lets a caller skip building
        /// that string, and the JNI copy NewString makes of it, when the result is false.
        /// </summary>
        public static unsafe bool IsFinerEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isFinerEnabled' and count(parameter)=0]"
            [Register ("isFinerEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isFinerEnabled.()Z", null);
            }
        }

        /// <summary>
        /// Like every getter here, each read is a JNI round trip; read it once into a local when
        /// guarding several calls in a row.
        /// </summary>
        public static unsafe bool IsFinestEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isFinestEnabled' and count(parameter)=0]"
            [Register ("isFinestEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isFinestEnabled.()Z", null);
            }
        }

        /// <summary>
        /// The Info overloads also take a ready message, so the same guard applies before building
        /// one.
        /// </summary>
        public static unsafe bool IsInfoEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isInfoEnabled' and count(parameter)=0]"
            [Register ("isInfoEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isInfoEnabled.()Z", null);
            }
        }

        public static unsafe bool IsSevereEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isSevereEnabled' and count(parameter)=0]"
            [Register ("isSevereEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isSevereEnabled.()Z", null);
            }
        }

        /// <summary>
        /// Check before WarningFormat for the same reason as IsFineEnabled before FineFormat: the
        /// argument array is marshalled on every call.
        /// </summary>
        public static unsafe bool IsWarningEnabled {
            // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='isWarningEnabled' and count(parameter)=0]"
            [Register ("isWarningEnabled", "()Z", "")]
            get {
                return _members.StaticMethods.InvokeBooleanMethod ("isWarningEnabled.()Z", null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='dump' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
        [Register ("dump", "(Ljava/lang/String;[B)V", "")]
        public static unsafe void Dump (string? p0, byte[]? p1)
        {
            // Strings are copied into new JNI local references, and each must be deleted in
            // finally: a thread can hold only a limited number of local references, and a loop of
            // logging calls that leaked one each could use them up.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // The bytes are copied into a new Java byte[], so the Java method works on that copy
            // and not on p1's memory.
            IntPtr native_p1 = JNIEnv.NewArray (p1);
            try {
                // The argument buffer lives on the stack and is freed when this method returns,
                // which happens only after the synchronous Java call is done with it.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                // The key must match the Java method's name and signature exactly; a mismatch
                // shows up only when this line runs, not at compile time.
                _members.StaticMethods.InvokeVoidMethod ("dump.(Ljava/lang/String;[B)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                // Only a non-null p1 produced a Java array; its contents are copied back into p1
                // before the reference is freed, so any byte the Java method changed also appears
                // in the caller's array.
                if (p1 != null) {
                    JNIEnv.CopyArray (native_p1, p1);
                    JNIEnv.DeleteLocalRef (native_p1);
                }
                // Keeps p1 reachable until the Java call and the copy-back have both finished.
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='dump' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object'] and parameter[3][@type='java.nio.ByteBuffer']]"
        [Register ("dump", "(Ljava/lang/String;Ljava/lang/Object;Ljava/nio/ByteBuffer;)V", "")]
        public static unsafe void Dump (string? p0, global::Java.Lang.Object? p1, global::Java.Nio.ByteBuffer? p2)
        {
            // Only the string gets a new local reference here; the Object and the ByteBuffer go in
            // through handles their wrappers already own, so finally deletes only native_p0.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (p2);
                _members.StaticMethods.InvokeVoidMethod ("dump.(Ljava/lang/String;Ljava/lang/Object;Ljava/nio/ByteBuffer;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                // Keeps the two wrappers alive, and with them their Java references, until the
                // call that reads the handles copied into __args has returned.
                GC.KeepAlive (p1);
                GC.KeepAlive (p2);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='dump' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.nio.ByteBuffer']]"
        [Register ("dump", "(Ljava/lang/String;Ljava/nio/ByteBuffer;)V", "")]
        public static unsafe void Dump (string? p0, global::Java.Nio.ByteBuffer? p1)
        {
            // Unlike the byte[] overload, the Java ByteBuffer itself is passed by reference, so
            // nothing is copied in or back, and any change the Java method makes to the buffer is
            // seen through p1 directly.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("dump.(Ljava/lang/String;Ljava/nio/ByteBuffer;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='enter' and count(parameter)=0]"
        [Register ("enter", "()V", "")]
        public static unsafe void Enter ()
        {
            // With no parameters, null takes the place of the argument buffer and nothing needs
            // releasing, so there is no try/finally.
            _members.StaticMethods.InvokeVoidMethod ("enter.()V", null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='enter' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
        [Register ("enter", "(Ljava/lang/Object;)V", "")]
        public static unsafe void Enter (global::Java.Lang.Object? p0)
        {
            // The try/finally is here only so GC.KeepAlive runs even if the Java call throws; no
            // JNI reference is created here that would need deleting.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("enter.(Ljava/lang/Object;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='enter' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Object']]"
        [Register ("enter", "(Ljava/lang/Object;Ljava/lang/Object;)V", "")]
        public static unsafe void Enter (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1)
        {
            // Slot order must follow the Java signature. Both parameters are typed Object, so
            // swapping __args [0] and [1] would still compile and run but hand the Java method its
            // arguments in reverse.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("enter.(Ljava/lang/Object;Ljava/lang/Object;)V", __args);
            } finally {
                GC.KeepAlive (p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='enter' and count(parameter)=3 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Object'] and parameter[3][@type='java.lang.Object']]"
        [Register ("enter", "(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)V", "")]
        public static unsafe void Enter (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1, global::Java.Lang.Object? p2)
        {
            // Three-argument form of the same pattern: three slots and three KeepAlive calls, one
            // per argument, so adding a parameter means changing the buffer size, the slots and
            // the finally block together.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (p2);
                _members.StaticMethods.InvokeVoidMethod ("enter.(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)V", __args);
            } finally {
                GC.KeepAlive (p0);
                GC.KeepAlive (p1);
                GC.KeepAlive (p2);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='exit' and count(parameter)=0]"
        [Register ("exit", "()V", "")]
        public static unsafe void Exit ()
        {
            // Same shape as Enter(): a null argument list and no cleanup.
            _members.StaticMethods.InvokeVoidMethod ("exit.()V", null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='exit' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
        [Register ("exit", "(Ljava/lang/Object;)V", "")]
        public static unsafe void Exit (global::Java.Lang.Object? p0)
        {
            // Mirrors Enter(Object): one object slot, kept alive until the call returns.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("exit.(Ljava/lang/Object;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fatal' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("fatal", "(Ljava/lang/String;)V", "")]
        public static unsafe void Fatal (string? p0)
        {
            // A string-only overload needs one local reference and no KeepAlive, because the
            // managed string is not a Java wrapper whose collection could release a handle in use.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("fatal.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fatal' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
        [Register ("fatal", "(Ljava/lang/String;Ljava/lang/Object;)V", "")]
        public static unsafe void Fatal (string? p0, global::Java.Lang.Object? p1)
        {
            // The compile-time type of the second argument picks between this overload and the
            // Throwable one below, and each maps to a different Java signature key.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("fatal.(Ljava/lang/String;Ljava/lang/Object;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fatal' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
        [Register ("fatal", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void Fatal (string? p0, global::Java.Lang.Throwable? p1)
        {
            // The second parameter must be a Java.Lang.Throwable; a plain System.Exception does
            // not convert to it and cannot reach the Java method through this overload.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("fatal.(Ljava/lang/String;Ljava/lang/Throwable;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fatal' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
        [Register ("fatal", "(Ljava/lang/Throwable;)V", "")]
        public static unsafe void Fatal (global::Java.Lang.Throwable? p0)
        {
            // Throwable-only form: there is no string, so nothing to delete, only the wrapper to
            // keep alive.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("fatal.(Ljava/lang/Throwable;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fine' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("fine", "(Ljava/lang/String;)V", "")]
        public static unsafe void Fine (string? p0)
        {
            // Message-only overload; the local string reference is freed in finally whether or not
            // the Java call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("fine.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fine' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
        [Register ("fine", "(Ljava/lang/String;Ljava/lang/Object;)V", "")]
        public static unsafe void Fine (string? p0, global::Java.Lang.Object? p1)
        {
            // Fine(string) plus one Object slot, whose wrapper must stay alive for the whole call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("fine.(Ljava/lang/String;Ljava/lang/Object;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fine' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
        [Register ("fine", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void Fine (string? p0, global::Java.Lang.Throwable? p1)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("fine.(Ljava/lang/String;Ljava/lang/Throwable;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='fineFormat' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object...']]"
        [Register ("fineFormat", "(Ljava/lang/String;[Ljava/lang/Object;)V", "")]
        public static unsafe void FineFormat (string? p0, params global::Java.Lang.Object[]? p1)
        {
            // params lets a caller write FineFormat(fmt, a, b): the compiler builds a two-element
            // array, and NewArray turns it into a Java Object[] of length 2 that holds the same
            // two Java references in order.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewArray<Java.Lang.Object> (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                _members.StaticMethods.InvokeVoidMethod ("fineFormat.(Ljava/lang/String;[Ljava/lang/Object;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                // With no format arguments, params passes an empty array, not null, so this branch
                // still runs; only an explicit null array skips the copy-back and the delete.
                if (p1 != null) {
                    // Writes the Java array's elements back into p1, so p1 reflects any element
                    // the Java method replaced.
                    JNIEnv.CopyArray<Java.Lang.Object> (native_p1, p1);
                    JNIEnv.DeleteLocalRef (native_p1);
                }
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='finer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("finer", "(Ljava/lang/String;)V", "")]
        public static unsafe void Finer (string? p0)
        {
            // This level has only a string overload here; its marshalling matches Fine(string).
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("finer.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='ignoredException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
        [Register ("ignoredException", "(Ljava/lang/Throwable;)V", "")]
        public static unsafe void IgnoredException (global::Java.Lang.Throwable? p0)
        {
            // Takes a Throwable only; like the other single-object calls, it creates no JNI
            // reference of its own.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("ignoredException.(Ljava/lang/Throwable;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='info' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("info", "(Ljava/lang/String;)V", "")]
        public static unsafe void Info (string? p0)
        {
            // Same single-string pattern as Fine(string) and Warning(string), differing only in
            // the method key.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("info.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='info' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
        [Register ("info", "(Ljava/lang/String;Ljava/lang/Object;)V", "")]
        public static unsafe void Info (string? p0, global::Java.Lang.Object? p1)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("info.(Ljava/lang/String;Ljava/lang/Object;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='info' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
        [Register ("info", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void Info (string? p0, global::Java.Lang.Throwable? p1)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("info.(Ljava/lang/String;Ljava/lang/Throwable;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='pref' and count(parameter)=3 and parameter[1][@type='java.util.prefs.Preferences'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object']]"
        [Register ("pref", "(Ljava/util/prefs/Preferences;Ljava/lang/String;Ljava/lang/Object;)V", "")]
        public static unsafe void Pref (global::Java.Util.Prefs.Preferences? p0, string? p1, global::Java.Lang.Object? p2)
        {
            // Here the string is the second parameter, so its local reference is native_p1, while
            // the Preferences wrapper p0 and the value p2 go in by their own handles; finally
            // deletes only native_p1 and keeps the two wrappers alive.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (native_p1);
                __args [2] = new JniArgumentValue (p2);
                _members.StaticMethods.InvokeVoidMethod ("pref.(Ljava/util/prefs/Preferences;Ljava/lang/String;Ljava/lang/Object;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
                GC.KeepAlive (p0);
                GC.KeepAlive (p2);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='subEnter' and count(parameter)=0]"
        [Register ("subEnter", "()V", "")]
        public static unsafe void SubEnter ()
        {
            // No-argument form: a null argument list and no cleanup.
            _members.StaticMethods.InvokeVoidMethod ("subEnter.()V", null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='subEnter' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
        [Register ("subEnter", "(Ljava/lang/Object;)V", "")]
        public static unsafe void SubEnter (global::Java.Lang.Object? p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("subEnter.(Ljava/lang/Object;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='subEnter' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Object']]"
        [Register ("subEnter", "(Ljava/lang/Object;Ljava/lang/Object;)V", "")]
        public static unsafe void SubEnter (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1)
        {
            // Two object slots in Java parameter order, each wrapper kept alive until the call
            // returns.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("subEnter.(Ljava/lang/Object;Ljava/lang/Object;)V", __args);
            } finally {
                GC.KeepAlive (p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='subExit' and count(parameter)=0]"
        [Register ("subExit", "()V", "")]
        public static unsafe void SubExit ()
        {
            // Same shape as SubEnter(): a null argument list and nothing to release.
            _members.StaticMethods.InvokeVoidMethod ("subExit.()V", null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='subExit' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
        [Register ("subExit", "(Ljava/lang/Object;)V", "")]
        public static unsafe void SubExit (global::Java.Lang.Object? p0)
        {
            // Mirrors SubEnter(Object): one object slot and one KeepAlive.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("subExit.(Ljava/lang/Object;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='subThrown' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
        [Register ("subThrown", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void SubThrown (string? p0, global::Java.Lang.Throwable? p1)
        {
            // Message first and Throwable second, matching the Java signature; only the message
            // needs a local reference.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("subThrown.(Ljava/lang/String;Ljava/lang/Throwable;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='subThrown' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
        [Register ("subThrown", "(Ljava/lang/Throwable;)V", "")]
        public static unsafe void SubThrown (global::Java.Lang.Throwable? p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("subThrown.(Ljava/lang/Throwable;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='thrown' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
        [Register ("thrown", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void Thrown (string? p0, global::Java.Lang.Throwable? p1)
        {
            // Same layout as SubThrown(string, Throwable) but keyed to the thrown method; the two
            // keys differ only in the method name, so an edit slip in the key would silently call
            // the other Java method.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("thrown.(Ljava/lang/String;Ljava/lang/Throwable;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='thrown' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
        [Register ("thrown", "(Ljava/lang/Throwable;)V", "")]
        public static unsafe void Thrown (global::Java.Lang.Throwable? p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("thrown.(Ljava/lang/Throwable;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='warning' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("warning", "(Ljava/lang/String;)V", "")]
        public static unsafe void Warning (string? p0)
        {
            // Message-only warning; one local reference, freed in finally.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("warning.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='warning' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
        [Register ("warning", "(Ljava/lang/String;Ljava/lang/Object;)V", "")]
        public static unsafe void Warning (string? p0, global::Java.Lang.Object? p1)
        {
            // Object and Throwable overloads of warning sit side by side; the second argument's
            // static type picks which Java signature is called.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("warning.(Ljava/lang/String;Ljava/lang/Object;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='warning' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
        [Register ("warning", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "")]
        public static unsafe void Warning (string? p0, global::Java.Lang.Throwable? p1)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("warning.(Ljava/lang/String;Ljava/lang/Throwable;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                GC.KeepAlive (p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='warning' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
        [Register ("warning", "(Ljava/lang/Throwable;)V", "")]
        public static unsafe void Warning (global::Java.Lang.Throwable? p0)
        {
            // Throwable-only warning: no string to free, just the wrapper to keep alive.
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("warning.(Ljava/lang/Throwable;)V", __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ru.CryptoPro.JCSP']/class[@name='JCSPLogger']/method[@name='warningFormat' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object...']]"
        [Register ("warningFormat", "(Ljava/lang/String;[Ljava/lang/Object;)V", "")]
        public static unsafe void WarningFormat (string? p0, params global::Java.Lang.Object[]? p1)
        {
            // Same marshalling as FineFormat: the format string and a Java Object[] built from p1
            // are both created before the try, then freed or copied back in finally.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewArray<Java.Lang.Object> (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                _members.StaticMethods.InvokeVoidMethod ("warningFormat.(Ljava/lang/String;[Ljava/lang/Object;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                // An explicit null p1 means no Java array was built, so there is nothing to copy
                // back or delete.
                if (p1 != null) {
                    JNIEnv.CopyArray<Java.Lang.Object> (native_p1, p1);
                    JNIEnv.DeleteLocalRef (native_p1);
                }
                // Keeps the managed array, and through it the wrappers it holds, reachable until
                // the copy-back is done.
                GC.KeepAlive (p1);
            }
        }
    }
}
