// Stand-in for Java.Lang.Number and its boxed kinds Double, Integer and Boolean (Mono.Android), as
// bindings pass nullable Java numbers.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Number", DoNotGenerateAcw = true)]
    public abstract class Number : Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Number", typeof(Number));

        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }

    [Register("java/lang/Double", DoNotGenerateAcw = true)]
    public sealed class Double : Number
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Double", typeof(Double));

        internal Double(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }

    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Number
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Integer", typeof(Integer));

        internal Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }

    [Register("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed class Boolean : Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Boolean", typeof(Boolean));

        internal Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
