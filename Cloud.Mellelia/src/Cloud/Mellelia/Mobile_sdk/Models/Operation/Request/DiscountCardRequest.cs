/*
 * Wraps a Java class so Android code in C# can create it and read its Ids value through JNI. One
 * static peer-members table, _members, resolves the Java class and its methods, and both
 * constructors and the Ids getter route their calls through it. A constructor returns early if a
 * handle is already set. Otherwise it builds the Java object in two steps: it starts creation,
 * takes the returned local reference as this wrapper's handle, and then finishes creation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest", DoNotGenerateAcw = true)]
    public class DiscountCardRequest : Java.Lang.Object
    {
        /// <summary>
        /// Returns the raw JNI handle of the Java class that _members resolved.
        /// </summary>
        internal static nint class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }

        /// <summary>
        /// Wraps a Java object that already exists; transfer tells the wrapper whether it takes
        /// ownership of javaReference.
        /// </summary>
        protected DiscountCardRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register(".ctor", "()V", "")]
        public unsafe DiscountCardRequest() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java object exists, so building another would
            // create a duplicate.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance("()V", ((object)this).GetType(), null);
                // TransferLocalRef makes this wrapper the owner of the local reference that
                // StartCreateInstance returned.
                SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        [Register(".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
        public unsafe DiscountCardRequest(global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null ids reaches Java as a null reference (IntPtr.Zero).
                __args[0] = new JniArgumentValue(ids == null ? IntPtr.Zero : ((global::Java.Lang.Object)ids).Handle);
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", ((object)this).GetType(), __args);
                SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
            }
            finally
            {
                // Keeps ids reachable until the Java call ends, so its handle stays valid while
                // Java reads it.
                global::System.GC.KeepAlive(ids);
            }
        }

        public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids
        {
            [Register("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
            get
            {
                const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";

                // The non-virtual call runs getIds as DiscountCardRequest defines it, not any
                // subclass override.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                // Wraps the returned local reference as an Ids and takes ownership of it; a null
                // Java result gives null.
                return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Ties the Java class name to this managed type; every instance shares this one table.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest", typeof(DiscountCardRequest));
    }
}
