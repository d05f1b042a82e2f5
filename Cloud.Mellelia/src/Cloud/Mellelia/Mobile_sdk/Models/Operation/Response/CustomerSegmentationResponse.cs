/*
 * Wraps a Java model object that links a SegmentationResponse with a SegmentResponse, so C# code
 * can build one through either Java constructor and read both references back. The constructors
 * create the Java object in the StartCreateInstance, SetHandle, FinishCreateInstance sequence, and
 * the two getters call Java non-virtually and wrap the results, all through the static _members
 * table.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/response/CustomerSegmentationResponse", DoNotGenerateAcw = true)]
    public class CustomerSegmentationResponse : Java.Lang.Object
    {
        /// <summary>
        /// Descriptor of the two-argument Java constructor; the argument order, segmentation first
        /// and segment second, must match how args is filled below.
        /// </summary>
        private const string FullConstructorSignature = "(Lcloud/mellelia/mobile_sdk/models/operation/response/SegmentationResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/SegmentResponse;)V";

        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/response/CustomerSegmentationResponse", typeof(CustomerSegmentationResponse));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object for the runtime; transfer tells whether this wrapper takes
        /// over the reference or leaves it with the caller.
        /// </summary>
        protected CustomerSegmentationResponse(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe CustomerSegmentationResponse()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java peer is already attached, as happens when Java activates
            // this managed instance.
            if (Handle != IntPtr.Zero)
            {
                return;
            }

            // The no-argument path passes null for args; SetHandle must come between the two calls
            // so the Java constructor body runs against an object already bound to this wrapper.
            JniObjectReference created = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [Register(".ctor", FullConstructorSignature, "")]
        public unsafe CustomerSegmentationResponse(SegmentationResponse segmentation, SegmentResponse segment)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
            {
                return;
            }

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // Null arguments are passed as a zero handle and reach the Java constructor as
                // null, so no check is done here.
                args[0] = new JniArgumentValue(segmentation == null ? IntPtr.Zero : segmentation.Handle);
                args[1] = new JniArgumentValue(segment == null ? IntPtr.Zero : segment.Handle);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(FullConstructorSignature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(FullConstructorSignature, this, args);
            }
            finally
            {
                // Both parameters stay reachable until the JNI call returns, so their handles are
                // not released while Java is still using them.
                GC.KeepAlive(segmentation);
                GC.KeepAlive(segment);
            }
        }

        public unsafe SegmentResponse Segment
        {
            [Register("getSegment", "()Lcloud/mellelia/mobile_sdk/models/operation/response/SegmentResponse;", "")]
            get
            {
                // getSegment is invoked as declared in the bound Java class, not through a Java
                // override, and TransferLocalRef lets GetObject free the local reference once it
                // is wrapped.
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getSegment.()Lcloud/mellelia/mobile_sdk/models/operation/response/SegmentResponse;", this, null);
                return GetObject<SegmentResponse>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe SegmentationResponse Segmentation
        {
            [Register("getSegmentation", "()Lcloud/mellelia/mobile_sdk/models/operation/response/SegmentationResponse;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getSegmentation.()Lcloud/mellelia/mobile_sdk/models/operation/response/SegmentationResponse;", this, null);
                return GetObject<SegmentationResponse>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
