/*
 * Wraps a Java object that describes one promotion applied to an operation, so managed code can
 * read its fields and create new instances on the Java side. Each property getter calls the
 * matching Java getter through the shared static _members table. It then turns the returned local
 * reference into a managed peer, string or list, and takes ownership of that reference so it is
 * freed. The parameterless and ten-argument constructors create the Java instance first and then
 * attach it to this peer; the protected constructor instead adopts a Java reference that already
 * exists. No value is cached, so every property read makes a new JNI call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
	[Register ("cloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionResponse", DoNotGenerateAcw = true)]
	public class AppliedPromotionResponse : global::Java.Lang.Object
	{
		/// <summary>
		/// Shared by every instance and holding the Java class name and managed type, it looks up
		/// the Java methods by the descriptor strings used below. This string and the Register
		/// attribute above must name the same Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionResponse", typeof (AppliedPromotionResponse));

		/// <summary>
		/// JNI handle of the Java class, for other code in this assembly that needs the class
		/// reference rather than an instance.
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
			// Returns the same class handle as class_ref, taken from the shared _members, so the
			// base class resolves members against this Java class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer tells the base
		/// whether this peer takes over the reference or must make its own. No Java constructor
		/// runs here.
		/// </summary>
		protected AppliedPromotionResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public global::Java.Lang.Double Amount {
			[Register ("getAmount", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getAmount.()Ljava/lang/Double;";
				// Non-virtual call, so the getAmount declared on this Java class runs even if a
				// Java subclass overrides it. The descriptor string must match the Java signature
				// exactly, or the method lookup fails at run time rather than at build time.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it. The result is a boxed Java Double rather than a C# double, so
				// callers must convert it themselves.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceTypeResponse? BalanceType {
			[Register ("getBalanceType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;", "")]
			get {
				const string __id = "getBalanceType.()Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CouponResponse? Coupon {
			[Register ("getCoupon", "()Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;", "")]
			get {
				const string __id = "getCoupon.()Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CouponResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? ExpirationDateTimeUtc {
			[Register ("getExpirationDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getExpirationDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public string? GroupingKey {
			[Register ("getGroupingKey", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getGroupingKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// JNIEnv.GetString copies the Java string into a managed string and frees the
				// local reference; a null Java string gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CouponResponse? IssuedCoupon {
			[Register ("getIssuedCoupon", "()Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;", "")]
			get {
				const string __id = "getIssuedCoupon.()Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CouponResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse>? Limits {
			[Register ("getLimits", "()Ljava/util/List;", "")]
			get {
				const string __id = "getLimits.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// FromJniHandle wraps the Java list rather than copying it, so each element read
				// goes through JNI and is converted to a LimitResponse peer; a null Java list
				// gives null.
				return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionResponse? Promotion {
			[Register ("getPromotion", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;", "")]
			get {
				const string __id = "getPromotion.()Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Java.Lang.Double? SpentBonusPointsAmount {
			[Register ("getSpentBonusPointsAmount", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getSpentBonusPointsAmount.()Ljava/lang/Double;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse Type {
			[Register ("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;", "")]
			get {
				const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Holds one of the constants exposed as static properties on
				// AppliedPromotionTypeResponse, wrapped as a Java enum object.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register (".ctor", "()V", "")]
		public unsafe AppliedPromotionResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a derived class or the runtime has already attached a Java object to this peer,
			// creating a second one would leave the first unused, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;
			const string __id = "()V";
			// Passing GetType() lets a managed subclass get an instance of its own Java type
			// instead of this class.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle is stored before FinishCreateInstance, so the constructor call in the
			// next step runs against the object this peer now owns.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;Ljava/util/List;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;)V", "")]
		public unsafe AppliedPromotionResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionTypeResponse? type, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CouponResponse? coupon, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionResponse? promotion, IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse>? limits, global::Java.Lang.Double? spentBonusPointsAmount, global::Java.Lang.Double? amount, string? groupingKey, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceTypeResponse? balanceType, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? expirationDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CouponResponse? issuedCoupon) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both conversions create local references owned by this method, and the finally block
			// below releases them even if construction throws.
			IntPtr native_limits = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse>.ToLocalJniHandle (limits);
			IntPtr native_groupingKey = JNIEnv.NewString (groupingKey);
			try {
				const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/response/AppliedPromotionTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;Ljava/util/List;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/response/CouponResponse;)V";
				// Ten slots in the exact order of the descriptor: type, coupon, promotion, limits,
				// spentBonusPointsAmount, amount, groupingKey, balanceType, expirationDateTimeUtc,
				// issuedCoupon. Slots 4 and 5 are both Double, so swapping them would pass every
				// type check and store the spent points as the amount.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				// A null reference argument is passed as a zero handle, which Java receives as
				// null.
				__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [1] = new JniArgumentValue ((coupon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) coupon).Handle);
				__args [2] = new JniArgumentValue ((promotion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promotion).Handle);
				__args [3] = new JniArgumentValue (native_limits);
				__args [4] = new JniArgumentValue ((spentBonusPointsAmount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) spentBonusPointsAmount).Handle);
				__args [5] = new JniArgumentValue ((amount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amount).Handle);
				__args [6] = new JniArgumentValue (native_groupingKey);
				__args [7] = new JniArgumentValue ((balanceType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) balanceType).Handle);
				__args [8] = new JniArgumentValue ((expirationDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) expirationDateTimeUtc).Handle);
				__args [9] = new JniArgumentValue ((issuedCoupon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) issuedCoupon).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// These two local references were created in this method, not borrowed from a
				// peer, so this method must delete them.
				JNIEnv.DeleteLocalRef (native_limits);
				JNIEnv.DeleteLocalRef (native_groupingKey);
				// Only raw handles were placed in __args, so each managed peer is kept reachable
				// until the JNI call has finished. groupingKey needs no KeepAlive because Java got
				// its own copy from NewString.
				GC.KeepAlive (type);
				GC.KeepAlive (coupon);
				GC.KeepAlive (promotion);
				GC.KeepAlive (limits);
				GC.KeepAlive (spentBonusPointsAmount);
				GC.KeepAlive (amount);
				GC.KeepAlive (balanceType);
				GC.KeepAlive (expirationDateTimeUtc);
				GC.KeepAlive (issuedCoupon);
			}
		}
	}
}
