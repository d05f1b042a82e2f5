/*
 * Binds the Java enum Sex and exposes its FEMALE and MALE constants as static properties. The
 * constant properties read the enum's static fields, ValueOf resolves a name and Values lists the
 * constants, all through one static peer-member table. No value is cached in managed code, so each
 * access makes a JNI call.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/Sex", DoNotGenerateAcw = true)]
    public sealed class Sex : Java.Lang.Enum
    {
        [Register("FEMALE")]
        public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex Female
        {
            get
            {
                // Reads the FEMALE static field and wraps the returned local reference as a
                // managed Sex object.
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex>(_members.StaticFields.GetObjectValue("FEMALE.Lcloud/mellelia/mobile_sdk/models/operation/Sex;").Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register("MALE")]
        public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex Male
        {
            get
            {
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex>(_members.StaticFields.GetObjectValue("MALE.Lcloud/mellelia/mobile_sdk/models/operation/Sex;").Handle, JniHandleOwnership.TransferLocalRef)!;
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
        /// Adopts an existing reference to a Java Sex constant; because it is internal, no new
        /// constants can be made outside this assembly.
        /// </summary>
        internal Sex(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/Sex;", "")]
        public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex ValueOf(string value)
        {
            // Local reference for the name argument, freed in the finally block whatever valueOf
            // does.
            IntPtr native_value = JNIEnv.NewString(value);
            const string __id = "valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/Sex;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_value);
                // Names are matched exactly, as in any Java enum: ValueOf("MALE") returns the MALE
                // constant, whereas "Male" throws IllegalArgumentException on the Java side, and
                // that reaches the caller as an exception.
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_value);
            }
        }

        [Register("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/Sex;", "")]
        public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex[] Values()
        {
            const string __id = "values.()[Lcloud/mellelia/mobile_sdk/models/operation/Sex;";
            // The returned array is a managed copy built from the result of Java's values();
            // GetArray releases that result's local reference.
            return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex[]) JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod(__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex))!;
        }
        /// <summary>
        /// Keyed to the Java class cloud/mellelia/mobile_sdk/models/operation/Sex; every field and
        /// method id above is resolved against it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/Sex", typeof(Sex));
    }
}
