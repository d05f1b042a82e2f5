// Stand-in for Java.Lang.Class (Mono.Android): a Java class object.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Class", typeof(Class));

        internal Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
