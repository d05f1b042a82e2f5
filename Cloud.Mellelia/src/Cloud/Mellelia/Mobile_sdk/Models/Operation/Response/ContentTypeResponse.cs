/*
 * Exposes a Java enum to C# as a sealed wrapper with two named constants, PossibleDiscounts and
 * Text, plus ValueOf and Values, all routed through the static _members table of JNI peer members.
 * The constant properties read a static Java field through GetConstant on every access, ValueOf
 * hands a temporary Java string to the enum's valueOf, and Values turns the Java array into a
 * managed array. The runtime-facing overrides return the class handle and managed type that
 * _members holds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse", DoNotGenerateAcw = true)]
    public sealed class ContentTypeResponse : Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse", typeof(ContentTypeResponse));

        [Register("POSSIBLE_DISCOUNTS")]
        public static ContentTypeResponse PossibleDiscounts
        {
            // The encoded string splits at the dot into the field name POSSIBLE_DISCOUNTS and the
            // descriptor Lcloud/.../ContentTypeResponse;, which means an object of this enum
            // class.
            get { return GetConstant("POSSIBLE_DISCOUNTS.Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;"); }
        }

        [Register("TEXT")]
        public static ContentTypeResponse Text
        {
            get { return GetConstant("TEXT.Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;"); }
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

        internal ContentTypeResponse(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        private static ContentTypeResponse GetConstant(string encodedField)
        {
            JniObjectReference field = _members.StaticFields.GetObjectValue(encodedField);
            // TransferLocalRef lets GetObject release the local reference after finding or
            // creating the wrapper; with DoNotTransfer each read would leave a local reference
            // behind.
            return GetObject<ContentTypeResponse>(field.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;", "")]
        public static unsafe ContentTypeResponse ValueOf(string value)
        {
            // Java enum names are case-sensitive, so ValueOf("TEXT") returns the Text constant
            // while ValueOf("Text") makes the Java valueOf throw; the finally block deletes the
            // temporary string in both cases.
            IntPtr nativeValue = JNIEnv.NewString(value);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeValue);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;", args);
                return GetObject<ContentTypeResponse>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        [Register("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;", "")]
        public static unsafe ContentTypeResponse[] Values()
        {
            // Passing null for args matches the empty parameter list in the signature.
            JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;", null);
            return (ContentTypeResponse[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(ContentTypeResponse));
        }
    }
}
