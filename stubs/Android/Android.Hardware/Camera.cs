// Stand-in for Android.Hardware.Camera and Camera.Parameters (Mono.Android), as the binding
// signatures name them.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Hardware
{
    [Register("android/hardware/Camera", DoNotGenerateAcw = true)]
    public class Camera : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/hardware/Camera", typeof(Camera));

        protected Camera(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        [Register("android/hardware/Camera$Parameters", DoNotGenerateAcw = true)]
        public class Parameters : Java.Lang.Object
        {
            static readonly JniPeerMembers _members = new XAPeerMembers("android/hardware/Camera$Parameters", typeof(Parameters));

            protected Parameters(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public override JniPeerMembers JniPeerMembers => _members;
        }
    }
}
