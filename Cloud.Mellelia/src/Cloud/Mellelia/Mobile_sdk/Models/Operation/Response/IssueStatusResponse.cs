/*
 * Mirrors a Java enum of issue outcomes, such as issued, received, out of the issue time range or
 * not found, as a sealed peer of java.lang.Enum. Each named constant is a static property that
 * reads the matching Java static field on every access and wraps it. ValueOf and Values call the
 * Java enum's static valueOf and values methods, so the set of constants always comes from the
 * Java class. The only constructor is internal and wraps a Java reference, so code outside this
 * assembly cannot make new values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	[global::Android.Runtime.RegisterAttribute ("cloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse", DoNotGenerateAcw=true)]
	public sealed class IssueStatusResponse : global::Java.Lang.Enum {

		/// <summary>
		/// Reads the static field ISSUED through _members on each access; the field id pairs the
		/// name with its type descriptor.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("ISSUED")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? Issued {
			get {
				const string __id = "ISSUED.Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					// Hands the field's local reference to GetObject, which returns the wrapper
					// for that constant, or null if the field holds null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same static-field read, for NOT_AVAILABLE_FOR_ISSUE.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("NOT_AVAILABLE_FOR_ISSUE")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? NotAvailableForIssue {
			get {
				const string __id = "NOT_AVAILABLE_FOR_ISSUE.Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same static-field read, for NOT_AVAILABLE_PROMO_CODES_IN_POOL.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("NOT_AVAILABLE_PROMO_CODES_IN_POOL")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? NotAvailablePromoCodesInPool {
			get {
				const string __id = "NOT_AVAILABLE_PROMO_CODES_IN_POOL.Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same static-field read, for NOT_IN_ISSUE_DATE_TIME_RANGE.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("NOT_IN_ISSUE_DATE_TIME_RANGE")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? NotInIssueDateTimeRange {
			get {
				const string __id = "NOT_IN_ISSUE_DATE_TIME_RANGE.Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same pattern for PROMO_CODE_NOT_FOUND.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("PROMO_CODE_NOT_FOUND")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? PromoCodeNotFound {
			get {
				const string __id = "PROMO_CODE_NOT_FOUND.Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same pattern for PROMO_CODE_POOL_NOT_FOUND.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("PROMO_CODE_POOL_NOT_FOUND")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? PromoCodePoolNotFound {
			get {
				const string __id = "PROMO_CODE_POOL_NOT_FOUND.Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same pattern for RECEIVED.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("RECEIVED")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? Received {
			get {
				const string __id = "RECEIVED.Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI class reference for the enum, from _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lookup table the runtime and base class use for this enum; it is the _members field
			// below.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only this assembly can call it; the runtime uses it to wrap a constant that
		/// Java returns.
		/// </summary>
		internal IssueStatusResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// All static field and static method lookups below resolve through this table for the Java
		/// enum class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse", typeof (IssueStatusResponse));

		[global::Android.Runtime.RegisterAttribute ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? ValueOf (string? value)
		{
			// valueOf takes a constant's declared name, so "ISSUED" gives the Issued constant.
			// Under Java enum rules a name with no match makes Java throw
			// IllegalArgumentException, and a null name makes it throw NullPointerException.
			const string __id = "valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
			// Converts the managed string to a Java string local reference, which the finally
			// block deletes whether or not the call throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Static call with only the argument array; no instance is involved.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// values() returns every constant in Java declaration order.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse [] Values ()
		{
			const string __id = "values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray takes over the local array reference and builds a managed array of wrappers
			// with the same length and order; Java's values() returns a new array on each call, so
			// changing the result does not affect later calls.
			return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse));
		}
	}
}
