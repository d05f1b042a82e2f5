// Stand-in for Java.Util.TimeZone (Mono.Android), as the binding signatures name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Util
{
    /// <summary>
    /// No zone lookup or offsets here, unlike Mono.Android's TimeZone.
    /// </summary>
    [Register("java/util/TimeZone", DoNotGenerateAcw = true)]
    public abstract class TimeZone : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/util/TimeZone", typeof(TimeZone));

        protected TimeZone(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
