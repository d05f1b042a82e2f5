/*
 * Gives managed code a typed wrapper around Java ResultPoint objects; class_ref, JniPeerMembers
 * and the threshold overrides all read one static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Zxing
{
    /// <summary>
    /// Binds the Java ResultPoint class: a point of interest the decoder found in the image.
    /// </summary>
    [Register("com/google/zxing/ResultPoint", DoNotGenerateAcw = true)]
    public class ResultPoint : Java.Lang.Object
    {
        /// <summary>
        /// Built once per type; the JNI name must match the Java class exactly.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/ResultPoint", typeof(ResultPoint));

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
        /// Only subclasses can call this, always with an existing Java reference and its ownership
        /// mode.
        /// </summary>
        protected ResultPoint(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
