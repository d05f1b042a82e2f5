// Stand-in for Android.Views.View and ViewGroup (Mono.Android): the bases of bound views.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/View", typeof(View));

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }

    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/ViewGroup", typeof(ViewGroup));

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
