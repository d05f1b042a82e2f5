// Stand-in for Java.Interop's JniArgumentValue (Mono.Android): one JNI call argument, a union of the
// primitive kinds and an object handle. Which member is set is read from the call's JNI signature.
// JniArgumentValues is the block of them a call takes.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal double d;
        [FieldOffset(0)] internal IntPtr l;

        public JniArgumentValue(bool value) : this() { z = value; }
        public JniArgumentValue(int value) : this() { i = value; }
        public JniArgumentValue(long value) : this() { j = value; }
        public JniArgumentValue(double value) : this() { d = value; }
        public JniArgumentValue(IntPtr value) : this() { l = value; }
        public JniArgumentValue(IJavaPeerable value) : this() { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
    }

    /// <summary>
    /// The arguments of a JniPeerMembers call: the JniArgumentValue* block a binding stackallocs, or
    /// null for none, which bindings also pass from members not marked unsafe.
    /// </summary>
    public readonly unsafe struct JniArgumentValues
    {
        JniArgumentValues(JniArgumentValue* values)
        {
            Values = values;
        }

        internal JniArgumentValue* Values { get; }

        public static implicit operator JniArgumentValues(JniArgumentValue* values) => new JniArgumentValues(values);
    }
}
