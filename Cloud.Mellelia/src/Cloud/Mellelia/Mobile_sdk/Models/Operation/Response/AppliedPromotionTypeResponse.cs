/*
 * Exposes the constants of a Java enum that names the kind of an applied promotion, as read from
 * AppliedPromotionResponse.Type. Each static property reads its Java static field on every access
 * and wraps the result as a managed peer through the shared _members table. ValueOf and Values
 * call the enum's static methods in the same way. Instances only come from wrapping Java objects
 * that already exist, because the sole constructor is internal and creates no Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
	[Register ("cloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse", DoNotGenerateAcw = true)]
	public sealed class AppliedPromotionTypeResponse : global::Java.Lang.Enum
	{
		/// <summary>
		/// Holds the Java class name used to look up the static fields and methods below; it must
		/// match the Register attribute above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse", typeof (AppliedPromotionTypeResponse));

		[Register ("CORRECTION_DISCOUNT")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? CorrectionDiscount {
			get {
				// A field descriptor is the constant name, a dot, then the field's JNI type. A
				// wrong name or type fails the lookup at run time, not at build time.
				const string __id = "CORRECTION_DISCOUNT.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				// Read on every access, not cached, so each call costs a JNI field read plus a
				// wrapper lookup.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Wraps the field value and frees the local reference. A Java enum constant field
				// is never null once its class is initialized.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DELIVERY_DISCOUNT")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? DeliveryDiscount {
			get {
				const string __id = "DELIVERY_DISCOUNT.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("DISCOUNT")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? Discount {
			get {
				const string __id = "DISCOUNT.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("EARNED_BONUS_POINTS")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? EarnedBonusPoints {
			get {
				const string __id = "EARNED_BONUS_POINTS.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ISSUED_COUPON")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? IssuedCoupon {
			get {
				const string __id = "ISSUED_COUPON.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("MESSAGE")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? Message {
			get {
				const string __id = "MESSAGE.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("PRECONDITION_MARKER")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? PreconditionMarker {
			get {
				const string __id = "PRECONDITION_MARKER.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("SPEND_BONUS_POINTS")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? SpendBonusPoints {
			get {
				const string __id = "SPEND_BONUS_POINTS.Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI handle of the enum class, for other code in this assembly that needs the class
		/// reference.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports this enum class from the shared _members, so the base class resolves members
			// against it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so code outside this assembly cannot build a peer around an arbitrary handle.
		/// The runtime uses it to wrap constants returned by the JNI calls in this class.
		/// </summary>
		internal AppliedPromotionTypeResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse ValueOf (string? value)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
			// The name becomes a Java string local reference, and the finally block deletes it
			// whether valueOf returns or throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Java's valueOf needs the exact, case-sensitive constant name, for example
				// "DISCOUNT" and not "Discount". An unknown name makes Java throw
				// IllegalArgumentException and a null name NullPointerException, and both reach
				// the caller as managed exceptions.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The ! asserts a non-null result because valueOf either returns a constant or
				// throws.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		[Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse[] Values ()
		{
			const string __id = "values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
			try {
				// Java's values returns a new array on each call, in declaration order, so
				// changing one result does not affect later calls.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed array of wrapped constants and
				// frees the local reference.
				return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse))!;
			} finally {
			}
		}
	}
}
