/*
 * Presents a Java customer model to C# as read-only properties, each a thin call to a Java getter
 * through the shared _members table. Object-valued getters go through InvokeObjectGetter, which
 * wraps the returned reference as the requested bound type, and string getters go through
 * InvokeStringGetter, which converts the Java string to a .NET string; Subscriptions wraps a Java
 * list instead. Nothing is cached, so every property read is a fresh JNI call and reflects the
 * Java object's current state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
    [Register("cloud/mellelia/mobile_sdk/models/operation/response/CustomerResponse", DoNotGenerateAcw = true)]
    public class CustomerResponse : Java.Lang.Object
    {
        /// <summary>
        /// Every getter resolves its Java method by encoded name against this table, which is tied
        /// to the JNI class name given here.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/models/operation/response/CustomerResponse", typeof(CustomerResponse));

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
        /// This class declares no public constructor, so wrappers are only made around a Java
        /// object that already exists.
        /// </summary>
        protected CustomerResponse(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Calls the named Java getter on this object non-virtually and wraps the result; the
        /// constraint limits TResult to bound Java types, and a null Java result comes back as
        /// null.
        /// </summary>
        private unsafe TResult InvokeObjectGetter<TResult>(string encodedMember)
            where TResult : class, IJavaObject
        {
            JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null);
            return GetObject<TResult>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// GetString copies the Java string's characters into a .NET string and, because of
        /// TransferLocalRef, frees the local reference afterwards; a null Java string yields null.
        /// </summary>
        private unsafe string InvokeStringGetter(string encodedMember)
        {
            JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null);
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        public AreaResponse Area
        {
            [Register("getArea", "()Lcloud/mellelia/mobile_sdk/models/operation/response/AreaResponse;", "")]
            get { return InvokeObjectGetter<AreaResponse>("getArea.()Lcloud/mellelia/mobile_sdk/models/operation/response/AreaResponse;"); }
        }

        /// <summary>
        /// DateOnly and DateTime here resolve to the SDK's bound model types named in the
        /// signatures, not the System types: enclosing namespaces are searched before the using
        /// directives, and the class, IJavaObject constraint on InvokeObjectGetter would reject the
        /// System structs.
        /// </summary>
        public DateOnly BirthDate
        {
            [Register("getBirthDate", "()Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;", "")]
            get { return InvokeObjectGetter<DateOnly>("getBirthDate.()Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;"); }
        }

        public DateTime ChangeDateTimeUtc
        {
            [Register("getChangeDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
            get { return InvokeObjectGetter<DateTime>("getChangeDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;"); }
        }

        public CustomFields CustomFields
        {
            [Register("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
            get { return InvokeObjectGetter<CustomFields>("getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;"); }
        }

        public DiscountCardResponse DiscountCard
        {
            [Register("getDiscountCard", "()Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountCardResponse;", "")]
            get { return InvokeObjectGetter<DiscountCardResponse>("getDiscountCard.()Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountCardResponse;"); }
        }

        public string Email
        {
            // In "getEmail.()Ljava/lang/String;" the name is getEmail, the empty parentheses mean
            // no arguments, and Ljava/lang/String; is the return type that InvokeStringGetter
            // expects.
            [Register("getEmail", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getEmail.()Ljava/lang/String;"); }
        }

        public string FirstName
        {
            [Register("getFirstName", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getFirstName.()Ljava/lang/String;"); }
        }

        public string FullName
        {
            [Register("getFullName", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getFullName.()Ljava/lang/String;"); }
        }

        public string IanaTimeZone
        {
            [Register("getIanaTimeZone", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getIanaTimeZone.()Ljava/lang/String;"); }
        }

        public Ids Ids
        {
            [Register("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
            get { return InvokeObjectGetter<Ids>("getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;"); }
        }

        public string LastName
        {
            [Register("getLastName", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getLastName.()Ljava/lang/String;"); }
        }

        public string MiddleName
        {
            [Register("getMiddleName", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getMiddleName.()Ljava/lang/String;"); }
        }

        public string MobilePhone
        {
            [Register("getMobilePhone", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getMobilePhone.()Ljava/lang/String;"); }
        }

        public ProcessingStatusResponse ProcessingStatus
        {
            [Register("getProcessingStatus", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;", "")]
            get { return InvokeObjectGetter<ProcessingStatusResponse>("getProcessingStatus.()Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;"); }
        }

        public Sex Sex
        {
            [Register("getSex", "()Lcloud/mellelia/mobile_sdk/models/operation/Sex;", "")]
            get { return InvokeObjectGetter<Sex>("getSex.()Lcloud/mellelia/mobile_sdk/models/operation/Sex;"); }
        }

        /// <summary>
        /// JavaList wraps the returned java.util.List rather than copying it, so each element
        /// access or count on the result is another JNI call against the Java list.
        /// </summary>
        public unsafe IList<SubscriptionResponse> Subscriptions
        {
            [Register("getSubscriptions", "()Ljava/util/List;", "")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getSubscriptions.()Ljava/util/List;", this, null);
                return JavaList<SubscriptionResponse>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public string TimeZone
        {
            [Register("getTimeZone", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getTimeZone.()Ljava/lang/String;"); }
        }

        public string TimeZoneSource
        {
            [Register("getTimeZoneSource", "()Ljava/lang/String;", "")]
            get { return InvokeStringGetter("getTimeZoneSource.()Ljava/lang/String;"); }
        }

        /// <summary>
        /// Returns a boxed Java Boolean rather than bool, so a null from Java arrives as null and
        /// callers must check for it before reading the value.
        /// </summary>
        [Register("isEmailInvalid", "()Ljava/lang/Boolean;", "")]
        public Java.Lang.Boolean IsEmailInvalid()
        {
            return InvokeObjectGetter<Java.Lang.Boolean>("isEmailInvalid.()Ljava/lang/Boolean;");
        }

        [Register("isMobilePhoneInvalid", "()Ljava/lang/Boolean;", "")]
        public Java.Lang.Boolean IsMobilePhoneInvalid()
        {
            return InvokeObjectGetter<Java.Lang.Boolean>("isMobilePhoneInvalid.()Ljava/lang/Boolean;");
        }
    }
}
