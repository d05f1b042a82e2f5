/*
 * Binds the Java class AmountResponse, which pairs an amount kind from AmountTypeResponse with a
 * boxed Java Double. The two-argument constructor passes the handles of existing managed wrappers
 * straight into the Java constructor. The Type and Value getters call the Java getters and wrap
 * whatever object comes back, so every read crosses JNI and no field value is held on the managed
 * side.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/response/AmountResponse", DoNotGenerateAcw = true)]
    public class AmountResponse : Java.Lang.Object
    {
        [Register(".ctor", "()V", "")]
        public unsafe AmountResponse() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";

            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

        [Register(".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;Ljava/lang/Double;)V", "")]
        public unsafe AmountResponse(global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse? type, global::Java.Lang.Double? value) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;Ljava/lang/Double;)V";

            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null argument becomes IntPtr.Zero, which the Java constructor receives as
                // null; for example, new AmountResponse(AmountTypeResponse.Percent, null) passes
                // the PERCENT constant's handle and a null Double.
                __args[0] = new JniArgumentValue((type == null) ? IntPtr.Zero : ((Java.Lang.Object) type).Handle);
                __args[1] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object) value).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Keeps both wrappers reachable until the Java constructor has returned, so their
                // finalizers cannot release the handles placed in __args while the call still uses
                // them; no local references were created here, so nothing is deleted.
                GC.KeepAlive(type);
                GC.KeepAlive(value);
            }
        }

        public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse Type
        {
            [Register("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;", "")]
            get
            {
                const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;";
                // Calls getType on this exact Java class and ignores overrides in Java subclasses.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                // GetObject turns the returned local reference into a managed AmountTypeResponse
                // wrapper and takes ownership of that reference.
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        public unsafe global::Java.Lang.Double Value
        {
            [Register("getValue", "()Ljava/lang/Double;", "")]
            get
            {
                const string __id = "getValue.()Ljava/lang/Double;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                // Returns the value as a Java.Lang.Double wrapper, not a .NET double, so callers
                // unbox it themselves.
                return Java.Lang.Object.GetObject<global::Java.Lang.Double>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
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
        /// Used to wrap an existing Java AmountResponse; no Java constructor runs.
        /// </summary>
        protected AmountResponse(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        /// <summary>
        /// Member table keyed by the Java class name; every constructor, getter and class handle in
        /// this type resolves through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/response/AmountResponse", typeof(AmountResponse));
    }
}
