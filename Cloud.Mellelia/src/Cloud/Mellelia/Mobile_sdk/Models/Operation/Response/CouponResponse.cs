/*
 * Wraps a Java model object that pairs an Ids value with a PoolResponse, letting C# create one
 * through either Java constructor and read both parts back through getters. Each constructor
 * builds the Java object in two steps around SetHandle, and each getter calls the Java method
 * non-virtually on this class and wraps the returned reference. All members share the static
 * _members table, keyed by the JNI class name in JniTypeName.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/response/CouponResponse", DoNotGenerateAcw = true)]
    public class CouponResponse : Java.Lang.Object
    {
        private const string JniTypeName = "cloud/mellelia/mobile_sdk/models/operation/response/CouponResponse";
        /// <summary>
        /// JNI descriptor for a constructor taking an Ids and a PoolResponse and returning void
        /// (V); it must match the Java constructor exactly or creation fails at run time.
        /// </summary>
        private const string FullConstructorSignature = "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;)V";

        private static readonly JniPeerMembers _members = new XAPeerMembers(JniTypeName, typeof(CouponResponse));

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

        protected CouponResponse(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe CouponResponse()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already attached when the instance is being activated from the Java
            // side, so no second Java object is created.
            if (Handle != IntPtr.Zero)
            {
                return;
            }

            // GetType() is passed so that, for a managed subclass, the Java object is only
            // allocated here and FinishCreateInstance then runs the constructor; SetHandle must
            // sit between the two calls so callbacks made during construction find this wrapper.
            JniObjectReference created = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [Register(".ctor", FullConstructorSignature, "")]
        public unsafe CouponResponse(Ids ids, PoolResponse pool)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
            {
                return;
            }

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // A null argument becomes a zero handle, which Java receives as null.
                args[0] = new JniArgumentValue(ids == null ? IntPtr.Zero : ids.Handle);
                args[1] = new JniArgumentValue(pool == null ? IntPtr.Zero : pool.Handle);
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(FullConstructorSignature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(FullConstructorSignature, this, args);
            }
            finally
            {
                // Keeps both wrappers reachable until the JNI call has used their raw handles;
                // without it the collector could release them mid-call.
                GC.KeepAlive(ids);
                GC.KeepAlive(pool);
            }
        }

        public unsafe Ids Ids
        {
            [Register("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
            get
            {
                // Non-virtual dispatch runs getIds as declared in the bound Java class, even if a
                // Java subclass overrides it.
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", this, null);
                return GetObject<Ids>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe PoolResponse Pool
        {
            [Register("getPool", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPool.()Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;", this, null);
                return GetObject<PoolResponse>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
