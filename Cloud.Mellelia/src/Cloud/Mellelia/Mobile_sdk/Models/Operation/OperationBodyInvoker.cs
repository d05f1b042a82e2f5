/*
 * Gives the runtime a concrete managed wrapper for Java objects of the bound OperationBody class.
 * The (handle, ownership) constructor builds it straight from an existing JNI reference, and its
 * own peer-member table is keyed to the same Java class name, so member lookups resolve against
 * that Java class.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/OperationBody", DoNotGenerateAcw = true)]
    internal class OperationBodyInvoker : OperationBody
    {
        /// <summary>
        /// Adopts the given reference without running any Java constructor; transfer decides
        /// whether the wrapper takes over that reference.
        /// </summary>
        public OperationBodyInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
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
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/OperationBody", typeof(OperationBodyInvoker));
    }
}
