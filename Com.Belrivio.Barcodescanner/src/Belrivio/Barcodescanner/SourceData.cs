/*
 * Gives managed code a typed reference to a Java SourceData object; all class and type queries
 * read the single static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belrivio.Barcodescanner
{
    /// <summary>
    /// Binds the Java SourceData class: one camera preview frame handed to IPreviewCallback.
    /// </summary>
    [Register("com/belrivio/barcodescanner/SourceData", DoNotGenerateAcw = true)]
    public class SourceData : Java.Lang.Object
    {
        /// <summary>
        /// Pairs the slash-form JNI name with typeof(SourceData).
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belrivio/barcodescanner/SourceData", typeof(SourceData));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns the shared table, so method and field lookups resolve against the SourceData
        /// Java class.
        /// </summary>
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
        /// Protected, with no public way to create one; it only wraps an existing reference.
        /// </summary>
        protected SourceData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
