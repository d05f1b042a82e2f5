/*
 * Holds Java Decoder objects on the managed side; the type carries no state beyond the static
 * _members table that class_ref and the overrides share.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belrivio.Barcodescanner
{
    /// <summary>
    /// Binds the Java Decoder class that IDecoderFactory creates from the decode hints.
    /// </summary>
    [Register("com/belrivio/barcodescanner/Decoder", DoNotGenerateAcw = true)]
    public class Decoder : Java.Lang.Object
    {
        /// <summary>
        /// Created once per type in the static initializer.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belrivio/barcodescanner/Decoder", typeof(Decoder));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Same handle as class_ref, so threshold and member lookups agree.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing reference; transfer tells the base class who owns it.
        /// </summary>
        protected Decoder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
