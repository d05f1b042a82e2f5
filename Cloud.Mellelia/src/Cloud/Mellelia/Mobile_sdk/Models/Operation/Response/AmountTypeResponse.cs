/*
 * Binds the Java enum AmountTypeResponse as a sealed managed class whose constants are exposed as
 * static properties. Each property reads the matching static field of the Java enum through JNI
 * and wraps the result. ValueOf and Values call the enum's standard static methods. Because the
 * only constructor is internal and adopts an existing reference, managed code cannot create new
 * constants, and every instance wraps one of the Java enum's own objects.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse", DoNotGenerateAcw = true)]
    public sealed class AmountTypeResponse : Java.Lang.Enum
    {
        /// <summary>
        /// Each read fetches the ABSOLUTE static field again through JNI; the id joins the field
        /// name and its type signature, and the returned local reference is handed to the wrapper.
        /// </summary>
        [Register("ABSOLUTE")]
        public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse Absolute
        {
            get
            {
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse>(_members.StaticFields.GetObjectValue("ABSOLUTE.Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;").Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("DISCOUNT_AMOUNT")]
        public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse DiscountAmount
        {
            get
            {
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse>(_members.StaticFields.GetObjectValue("DISCOUNT_AMOUNT.Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;").Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("PERCENT")]
        public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse Percent
        {
            get
            {
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse>(_members.StaticFields.GetObjectValue("PERCENT.Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;").Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("PRICE")]
        public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse Price
        {
            get
            {
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse>(_members.StaticFields.GetObjectValue("PRICE.Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;").Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("QUANTITY")]
        public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse Quantity
        {
            get
            {
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse>(_members.StaticFields.GetObjectValue("QUANTITY.Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;").Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        /// <summary>
        /// Handle of the Java enum class, taken from the same member table.
        /// </summary>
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
        /// Adopts a reference to one of the Java enum's own objects; no Java code runs.
        /// </summary>
        internal AmountTypeResponse(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        [Register("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;", "")]
        public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse ValueOf(string value)
        {
            // Copies value into a Java string whose local reference is released in the finally
            // block, also when valueOf throws.
            IntPtr native_value = JNIEnv.NewString(value);
            const string __id = "valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_value);
                // Java's Enum.valueOf matches the exact constant name, so ValueOf("PERCENT")
                // yields the PERCENT object, while "percent" or an unknown name makes it throw
                // IllegalArgumentException, which reaches managed code as a Java exception.
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                // Wraps the returned constant as a managed AmountTypeResponse and takes ownership
                // of the local reference.
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_value);
            }
        }

        [Register("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;", "")]
        public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse[] Values()
        {
            const string __id = "values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse;";
            // Java's values() returns a fresh array of the constants in declaration order;
            // GetArray copies it into a new managed array of wrappers and frees the Java array's
            // local reference, so changing the result affects neither Java nor later calls.
            return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse[]) JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod(__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountTypeResponse))!;
        }
        /// <summary>
        /// Static table for the Java enum class; the constant properties read its StaticFields, and
        /// ValueOf and Values use its StaticMethods.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/response/AmountTypeResponse", typeof(AmountTypeResponse));
    }
}
