/*
 * Binds the abstract Java class OperationResponseBaseInternal, whose only exposed data is a status
 * string, together with a concrete invoker for wrapping existing Java instances. Constructors
 * either create a new Java object, empty or with a status, or adopt an existing reference. Status
 * reads the value back through JNI on every access, so nothing is cached on the managed side. Each
 * type has a static peer-member table that resolves constructors and methods by their JNI
 * signature.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/OperationResponseBaseInternal", DoNotGenerateAcw = true)]
    public abstract class OperationResponseBaseInternal : Java.Lang.Object
    {
        [Register(".ctor", "()V", "")]
        public unsafe OperationResponseBaseInternal() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An already set handle means this wrapper is bound, so creation is skipped.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";

            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe OperationResponseBaseInternal(string status) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Creates a JNI local reference to a Java copy of status; it is needed only for the
            // duration of the constructor call.
            IntPtr native_status = JNIEnv.NewString(status);
            const string __id = "(Ljava/lang/String;)V";

            try
            {
                // Argument buffer on the stack, with one slot for each parameter in the
                // "(Ljava/lang/String;)V" signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_status);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Runs whether construction succeeds or throws, so the local string reference is
                // released and repeated construction does not fill the JNI local reference table.
                JNIEnv.DeleteLocalRef(native_status);
            }
        }

        public unsafe string Status
        {
            [Register("getStatus", "()Ljava/lang/String;", "")]
            get
            {
                const string __id = "getStatus.()Ljava/lang/String;";
                // Nonvirtual call: runs getStatus as declared on this Java class and bypasses any
                // override in a Java subclass.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                // Converts the Java string to a .NET string and frees the returned local
                // reference; the ! only silences nullable analysis and does not check the result.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        internal static new IntPtr class_ref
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
        /// Adopts an existing Java reference for the invoker and for subclasses; no Java
        /// constructor runs.
        /// </summary>
        protected OperationResponseBaseInternal(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/OperationResponseBaseInternal", typeof(OperationResponseBaseInternal));
    }
    [Register("cloud/mellelia/mobile_sdk/models/operation/OperationResponseBaseInternal", DoNotGenerateAcw = true)]
    internal class OperationResponseBaseInternalInvoker : OperationResponseBaseInternal
    {
        /// <summary>
        /// The abstract base cannot be constructed directly, so the runtime can instantiate this
        /// concrete wrapper around an existing reference instead.
        /// </summary>
        public OperationResponseBaseInternalInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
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
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/OperationResponseBaseInternal", typeof(OperationResponseBaseInternalInvoker));
    }
}
