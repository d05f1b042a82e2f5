/*
 * Wraps a Java BarcodeResult reference for managed code; class_ref and the overrides all read one
 * static _members table built from the JNI name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belrivio.Barcodescanner
{
    /// <summary>
    /// Binds the Java BarcodeResult class: a decoded barcode handed to IBarcodeCallback.
    /// </summary>
    [Register("com/belrivio/barcodescanner/BarcodeResult", DoNotGenerateAcw = true)]
    public class BarcodeResult : Java.Lang.Object
    {
        /// <summary>
        /// The JNI string must name the Java class exactly; typeof(BarcodeResult) is what
        /// ThresholdType reports.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belrivio/barcodescanner/BarcodeResult", typeof(BarcodeResult));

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
        /// Protected and handle-based, so instances come only from existing Java references.
        /// </summary>
        protected BarcodeResult(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
