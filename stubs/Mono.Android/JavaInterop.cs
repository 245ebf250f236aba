// Stands in for Java.Interop (JniPeerMembers, JniArgumentValue, JniObjectReference, IJavaPeerable):
// the members the bindings in src/ call, answered by the in-process Java runtime of JavaVm.cs.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
    }

    public readonly struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public sealed class JniType
    {
        internal JniType(IntPtr handle) { PeerReference = new JniObjectReference(handle); }
        public JniObjectReference PeerReference { get; }
    }

    /// <summary>One JNI jvalue: 8 bytes, read by the callee as its signature says.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public readonly struct JniArgumentValue
    {
        [FieldOffset(0)] readonly bool z;
        [FieldOffset(0)] readonly int i;
        [FieldOffset(0)] readonly double d;
        [FieldOffset(0)] readonly IntPtr l;

        public JniArgumentValue(bool value) { z = value; }
        public JniArgumentValue(int value) { i = value; }
        public JniArgumentValue(double value) { d = value; }
        public JniArgumentValue(IntPtr value) { l = value; }
        public JniArgumentValue(IJavaPeerable value) : this(value?.PeerReference.Handle ?? IntPtr.Zero) { }

        internal object Read(char type) => type switch
        {
            'Z' => z,
            'I' => i,
            'D' => d,
            'L' or '[' => JavaVm.Get(l),
            _ => throw new NotSupportedException("JNI type " + type),
        };
    }

    /// <summary>A bound type's Java class; members are found by their "name.signature" ids.</summary>
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            this.jniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            InstanceFields = new JniInstanceFields();
            StaticFields = new JniStaticFields(this);
        }

        readonly string jniPeerTypeName;
        public Type ManagedPeerType { get; }
        public JniType JniPeerType => new JniType(Class.Handle);
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticFields StaticFields { get; }
        internal JavaClass Class => JavaVm.FindClass(jniPeerTypeName);

        static JavaObject Self(IJavaPeerable self) => JavaVm.Get(self.PeerReference.Handle);

        /// <summary>
        /// StartCreateInstance ignores declaringType and always makes the object from this members'
        /// own class through its constructor, whereas Java.Interop looks up the Java class
        /// registered for declaringType.
        /// </summary>
        public sealed class JniInstanceMethods
        {
            readonly JniPeerMembers members;
            internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

            /// <summary>Makes the Java object (JNI NewObject: allocation and constructor).</summary>
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
                => JavaVm.Ref(JavaVm.New(members.Class, constructorSignature, parameters));

            /// <summary>Nothing left to do: the stand-in has no Java-side classes generated for managed subclasses.</summary>
            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

            public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVm.Ref(Call(encodedMember, self, parameters));
            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Call(encodedMember, self, parameters);
            public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int)Call(encodedMember, self, parameters);
            public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)Call(encodedMember, self, parameters);

            // Virtual dispatch: the method is looked up from the object's own class.
            static unsafe object Call(string id, IJavaPeerable self, JniArgumentValue* args)
            {
                JavaObject target = Self(self);
                // Unlike Java.Interop, which calls the method non-virtually on this class when
                // self's managed type is a subclass that does not use virtual dispatch, every
                // instance call here, virtual or abstract, is looked up on the Java object's own
                // class.
                return JavaVm.Invoke(target.Class, target, id, args);
            }
        }

        public sealed class JniStaticMethods
        {
            readonly JniPeerMembers members;
            internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

            public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => JavaVm.Ref(JavaVm.Invoke(members.Class, null, encodedMember, parameters));
            public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => JavaVm.Invoke(members.Class, null, encodedMember, parameters);
            public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => (int)JavaVm.Invoke(members.Class, null, encodedMember, parameters);
            public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool)JavaVm.Invoke(members.Class, null, encodedMember, parameters);
        }

        public sealed class JniInstanceFields
        {
            public int GetInt32Value(string encodedMember, IJavaPeerable self) => (int)JavaVm.GetField(Self(self), encodedMember);
            public void SetValue(string encodedMember, IJavaPeerable self, int value) => JavaVm.SetField(Self(self), encodedMember, value);
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;
            internal JniStaticFields(JniPeerMembers members) { this.members = members; }

            public JniObjectReference GetObjectValue(string encodedMember) => JavaVm.Ref(JavaVm.GetField(members.Class, encodedMember));
            public void SetValue(string encodedMember, JniObjectReference value) => JavaVm.SetField(members.Class, encodedMember, JavaVm.Get(value.Handle));
        }
    }
}
