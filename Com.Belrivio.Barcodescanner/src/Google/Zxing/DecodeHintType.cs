/*
 * Wraps Java DecodeHintType constants; sealed with an internal constructor, so callers cannot
 * subclass or create it, and all lookups go through the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Zxing
{
    /// <summary>
    /// Binds the Java DecodeHintType enum, the keys of the decode hints map; its constants are static fields.
    /// </summary>
    [Register("com/google/zxing/DecodeHintType", DoNotGenerateAcw = true)]
    public sealed class DecodeHintType : Java.Lang.Enum
    {
        /// <summary>
        /// JNI name of the ZXing enum in slash form, paired with this wrapper type.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/DecodeHintType", typeof(DecodeHintType));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// transfer says whether the wrapper takes ownership of javaReference.
        /// </summary>
        internal DecodeHintType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
