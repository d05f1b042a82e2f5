// Stand-in for Android.Widget.FrameLayout (Mono.Android): the base of SwipeLayout.
using System;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Android.Widget
{
    [Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/FrameLayout", typeof(FrameLayout));

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
