/*
 * Wraps a Java enum with two bound constants, Absolute and Percent, as a sealed managed class
 * backed by the static _members table. Each constant property calls GetConstant, which reads the
 * Java static field and wraps the reference it gets back; ValueOf and Values forward to the enum's
 * static Java methods. The JniPeerMembers, ThresholdClass and ThresholdType overrides hand the
 * runtime the class handle and managed type held by _members.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse", DoNotGenerateAcw = true)]
    public sealed class DiscountAmountTypeResponse : Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse", typeof(DiscountAmountTypeResponse));

        [Register("ABSOLUTE")]
        public static DiscountAmountTypeResponse Absolute
        {
            // Nothing is cached: each read of Absolute or Percent goes through GetConstant and
            // makes a fresh JNI field access.
            get { return GetConstant("ABSOLUTE.Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;"); }
        }

        [Register("PERCENT")]
        public static DiscountAmountTypeResponse Percent
        {
            get { return GetConstant("PERCENT.Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;"); }
        }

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
        /// Internal, so outside code cannot make new values; instances are only built around an
        /// existing Java reference.
        /// </summary>
        internal DiscountAmountTypeResponse(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        private static DiscountAmountTypeResponse GetConstant(string encodedField)
        {
            JniObjectReference field = _members.StaticFields.GetObjectValue(encodedField);
            // GetObject takes ownership of the local reference from the field read and releases
            // it; a zero handle comes back as null.
            return GetObject<DiscountAmountTypeResponse>(field.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;", "")]
        public static unsafe DiscountAmountTypeResponse ValueOf(string value)
        {
            // NewString makes a Java local string from the name; valueOf compares it to constant
            // names exactly, so "PERCENT" matches and "percent" makes the Java call throw, with
            // the finally block freeing the string either way.
            IntPtr nativeValue = JNIEnv.NewString(value);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeValue);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;", args);
                return GetObject<DiscountAmountTypeResponse>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        [Register("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;", "")]
        public static unsafe DiscountAmountTypeResponse[] Values()
        {
            // values takes no arguments, so null is passed for args; GetArray copies the Java
            // array's elements into a managed array of wrappers and frees the array's local
            // reference.
            JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;", null);
            return (DiscountAmountTypeResponse[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(DiscountAmountTypeResponse));
        }
    }
}
