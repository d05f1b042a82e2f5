// Stand-in for Android.Runtime.JValue (Mono.Android): one JNIEnv call argument. Same layout as
// JniArgumentValue, which the host reads it as.
using System;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Sequential)]
    public struct JValue
    {
        readonly JniArgumentValue value;

        public JValue(bool value) { this.value = new JniArgumentValue(value); }
        public JValue(int value) { this.value = new JniArgumentValue(value); }
        public JValue(IntPtr value) { this.value = new JniArgumentValue(value); }
    }
}
