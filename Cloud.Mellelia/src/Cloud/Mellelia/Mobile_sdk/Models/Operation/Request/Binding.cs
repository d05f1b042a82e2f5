/*
 * Wraps Java classes from an Android library so C# code can use them: two Java enums and a
 * segmentation request object that carries Ids. Each type keeps one static JniPeerMembers, built
 * from its JNI class name, and every member goes through it. Enum constants are read as Java
 * static fields, and valueOf and values run as Java static methods. SegmentationRequest creates
 * its Java object in two steps and reads Ids through a getter call. Java results come back as
 * local references, and GetObject or GetArray with TransferLocalRef turns them into managed
 * wrappers that take ownership of those references.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
    /// <summary>
    /// DoNotGenerateAcw stops the build from generating an Android callable wrapper, so the Java
    /// class itself must exist in the bound library.
    /// </summary>
    [Register("cloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest", DoNotGenerateAcw = true)]
    public sealed class RequestedPromotionTypeRequest : Java.Lang.Enum
    {
        /// <summary>
        /// The peer members and every field and method descriptor below are built from this path,
        /// so it must match the Java class exactly.
        /// </summary>
        private const string JniTypeName = "cloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest";

        /// <summary>
        /// There is one instance per type, and the constant properties, ValueOf and Values all use
        /// it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers(JniTypeName, typeof(RequestedPromotionTypeRequest));

        /// <summary>
        /// Each constant property calls GetField on every read, so each access crosses into Java;
        /// nothing is cached on the managed side.
        /// </summary>
        [Register("BALANCE")]
        public static RequestedPromotionTypeRequest Balance => GetField("BALANCE");

        [Register("DISCOUNT")]
        public static RequestedPromotionTypeRequest Discount => GetField("DISCOUNT");

        [Register("EARNED_BONUS_POINTS")]
        public static RequestedPromotionTypeRequest EarnedBonusPoints => GetField("EARNED_BONUS_POINTS");

        [Register("EXTERNAL_PROMO_ACTION")]
        public static RequestedPromotionTypeRequest ExternalPromoAction => GetField("EXTERNAL_PROMO_ACTION");

        [Register("ISSUED_COUPON")]
        public static RequestedPromotionTypeRequest IssuedCoupon => GetField("ISSUED_COUPON");

        [Register("MESSAGE")]
        public static RequestedPromotionTypeRequest Message => GetField("MESSAGE");

        [Register("PROMO_CODE")]
        public static RequestedPromotionTypeRequest PromoCode => GetField("PROMO_CODE");

        [Register("SPENT_BONUS_POINTS")]
        public static RequestedPromotionTypeRequest SpentBonusPoints => GetField("SPENT_BONUS_POINTS");

        /// <summary>
        /// Gives other binding code in this assembly the raw JNI class handle.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// The base class uses ThresholdClass and ThresholdType to tell whether the object's
        /// runtime type is exactly this bound type or a managed subclass of it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java reference, and transfer says
        /// whether the wrapper takes over that reference.
        /// </summary>
        internal RequestedPromotionTypeRequest(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        private static RequestedPromotionTypeRequest GetField(string name)
        {
            // The JNI field key is the field name, a dot, then its type descriptor; for "DISCOUNT"
            // that is
            // "DISCOUNT.Lcloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest;".
            // A wrong descriptor fails the lookup at run time, not at compile time.
            var reference = _members.StaticFields.GetObjectValue(name + ".L" + JniTypeName + ";");
            // TransferLocalRef gives the local reference from the field read to the wrapper, so no
            // separate delete is needed here.
            return Java.Lang.Object.GetObject<RequestedPromotionTypeRequest>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest;", "")]
        public static unsafe RequestedPromotionTypeRequest ValueOf(string value)
        {
            // NewString makes a Java string as a local reference, and the finally block releases
            // it whether or not valueOf throws.
            IntPtr nativeValue = JNIEnv.NewString(value);
            try
            {
                // One argument slot on the stack is enough for the single String parameter, and it
                // lasts only for this call.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeValue);
                // The Java enum valueOf throws IllegalArgumentException if the name matches no
                // constant, and that exception reaches the caller.
                var result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)L" + JniTypeName + ";", args);
                return Java.Lang.Object.GetObject<RequestedPromotionTypeRequest>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        [Register("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest;", "")]
        public static unsafe RequestedPromotionTypeRequest[] Values()
        {
            // Java values returns a new array in declaration order each time it is called; the
            // call takes no arguments, so null is passed.
            var result = _members.StaticMethods.InvokeObjectMethod("values.()[L" + JniTypeName + ";", null);
            // GetArray builds a managed array of wrappers from the Java array and takes over its
            // local reference.
            return (RequestedPromotionTypeRequest[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(RequestedPromotionTypeRequest));
        }
    }

    /// <summary>
    /// This class is not sealed, so its reference-wrapping constructor is protected and subclasses
    /// can reach it.
    /// </summary>
    [Register("cloud/mellelia/mobile_sdk/models/operation/request/SegmentationRequest", DoNotGenerateAcw = true)]
    public class SegmentationRequest : Java.Lang.Object
    {
        /// <summary>
        /// Both constructor steps must use the same signature string, and this constant keeps them
        /// the same.
        /// </summary>
        private const string IdsConstructorSignature = "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V";

        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/request/SegmentationRequest", typeof(SegmentationRequest));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        protected SegmentationRequest(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe SegmentationRequest()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If the base constructor already left a handle, the Java object exists, and creating
            // it again would make a second Java peer.
            if (Handle != IntPtr.Zero)
            {
                return;
            }

            // Creation has two steps: Start makes the Java instance, SetHandle ties it to this
            // wrapper, and Finish completes construction on it. Finish works on this, so the
            // handle must be set before it runs.
            var instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [Register(".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
        public unsafe SegmentationRequest(Ids ids)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
            {
                return;
            }

            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null ids is passed to Java as a null reference, not rejected.
                args[0] = new JniArgumentValue(ids == null ? IntPtr.Zero : ids.Handle);
                var instance = _members.InstanceMethods.StartCreateInstance(IdsConstructorSignature, GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(IdsConstructorSignature, this, args);
            }
            finally
            {
                // KeepAlive keeps the ids wrapper reachable until the Java calls that use its
                // handle have returned.
                GC.KeepAlive(ids);
            }
        }

        public unsafe Ids Ids
        {
            [Register("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
            get
            {
                // The nonvirtual call runs SegmentationRequest's own getIds, even if a Java
                // subclass overrides it.
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", this, null);
                return Java.Lang.Object.GetObject<Ids>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }

    /// <summary>
    /// This enum follows the same pattern as RequestedPromotionTypeRequest and has two constants.
    /// </summary>
    [Register("cloud/mellelia/mobile_sdk/models/operation/request/QuantityTypeRequest", DoNotGenerateAcw = true)]
    public sealed class QuantityTypeRequest : Java.Lang.Enum
    {
        private const string JniTypeName = "cloud/mellelia/mobile_sdk/models/operation/request/QuantityTypeRequest";

        private static readonly JniPeerMembers _members = new XAPeerMembers(JniTypeName, typeof(QuantityTypeRequest));

        [Register("DOUBLE")]
        public static QuantityTypeRequest Double => GetField("DOUBLE");

        [Register("INT")]
        public static QuantityTypeRequest Int => GetField("INT");

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        internal QuantityTypeRequest(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        private static QuantityTypeRequest GetField(string name)
        {
            // The field key is the name, a dot, then the type descriptor; for "INT" that is
            // "INT.Lcloud/mellelia/mobile_sdk/models/operation/request/QuantityTypeRequest;".
            var reference = _members.StaticFields.GetObjectValue(name + ".L" + JniTypeName + ";");
            return Java.Lang.Object.GetObject<QuantityTypeRequest>(reference.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/request/QuantityTypeRequest;", "")]
        public static unsafe QuantityTypeRequest ValueOf(string value)
        {
            IntPtr nativeValue = JNIEnv.NewString(value);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeValue);
                // The descriptor takes a String and returns this enum type; a wrong descriptor
                // fails at run time, not at compile time.
                var result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)L" + JniTypeName + ";", args);
                return Java.Lang.Object.GetObject<QuantityTypeRequest>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        [Register("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/request/QuantityTypeRequest;", "")]
        public static unsafe QuantityTypeRequest[] Values()
        {
            var result = _members.StaticMethods.InvokeObjectMethod("values.()[L" + JniTypeName + ";", null);
            // The cast works because GetArray is given this element type.
            return (QuantityTypeRequest[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(QuantityTypeRequest));
        }
    }
}
