/*
 * Binds the Java class OperationBodyRequestBaseInternal as an abstract managed base and pairs it
 * with a concrete invoker. Managed subclasses create a matching Java object through the
 * parameterless constructor, while existing Java instances are wrapped through the (reference,
 * ownership) constructors. Both types route member lookups through a static peer-member table
 * keyed by the Java class name.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/OperationBodyRequestBaseInternal", DoNotGenerateAcw = true)]
    public abstract class OperationBodyRequestBaseInternal : Java.Lang.Object
    {
        [Register(".ctor", "()V", "")]
        public unsafe OperationBodyRequestBaseInternal() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a handle is already set, so a wrapper that is already bound to a
            // Java instance never gets a second one.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";

            // Start obtains the Java object for the runtime type, so a managed subclass gets its
            // own Java counterpart, and Finish completes construction against the handle set in
            // between; the three steps must stay in this order.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            // TransferLocalRef hands the JNI local reference to this wrapper, which takes
            // ownership of it from here on.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }
        /// <summary>
        /// JNI class reference of the bound Java class, read from the shared peer-member table.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        /// <summary>
        /// Wraps an existing Java reference; no Java constructor runs.
        /// </summary>
        protected OperationBodyRequestBaseInternal(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/OperationBodyRequestBaseInternal", typeof(OperationBodyRequestBaseInternal));
    }
    [Register("cloud/mellelia/mobile_sdk/models/operation/OperationBodyRequestBaseInternal", DoNotGenerateAcw = true)]
    internal class OperationBodyRequestBaseInternalInvoker : OperationBodyRequestBaseInternal
    {
        /// <summary>
        /// The abstract base cannot be instantiated, so this concrete subclass lets an existing
        /// Java reference be wrapped; it adds nothing but its own peer table.
        /// </summary>
        public OperationBodyRequestBaseInternalInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/OperationBodyRequestBaseInternal", typeof(OperationBodyRequestBaseInternalInvoker));
    }
}
