/*
 * Wraps a Java request object that carries a promotion type, a promotion, an amount and a coupon,
 * so managed Android code can build it and read it back through JNI. A static member table binds
 * the type to its Java class, and every constructor and property getter passes through that table.
 * Constructors send handles down, let Java build the object, then bind the result to this wrapper.
 * Getters call the Java getters and wrap what they return, which may be null for any of the four
 * values.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='RequestedPromotionRequest']"
	[global::Android.Runtime.Register("cloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionRequest", DoNotGenerateAcw=true)]
	public class RequestedPromotionRequest : global::Java.Lang.Object
	{
		/// <summary>
		/// Shared by every instance. It locates the Java class by this JNI name and resolves each
		/// member by the signature strings below, so those strings must match the Java class
		/// exactly or the call fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionRequest", typeof (RequestedPromotionRequest));

	/// <summary>
	/// Raw JNI handle of the Java class, for callers inside this assembly.
	/// </summary>
	internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both name this class, letting the runtime tell calls
		/// bound here from calls belonging to a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether the wrapper takes over the
		/// passed reference or leaves it with the caller.
		/// </summary>
		protected RequestedPromotionRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RequestedPromotionRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops here when a Java object is already attached, such as during activation by the
			// runtime, so a second one is not created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Order matters: the Java object is created or allocated first, SetHandle makes this
			// wrapper own the returned local reference, and only then does FinishCreateInstance
			// complete construction for subclasses.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromotionRequest;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/request/CouponRequest;)V", "")]
		public unsafe RequestedPromotionRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RequestedPromotionTypeRequest? type, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromotionRequest? promotion, global::Java.Lang.Double? amount, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CouponRequest? coupon) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromotionRequest;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/request/CouponRequest;)V";
			try {
				// Four argument slots on the stack, matching the four parameters of the Java
				// signature in order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [1] = new JniArgumentValue ((promotion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promotion).Handle);
				// amount is a boxed Java Double, so null passes a null reference rather than 0.0;
				// an amount of 5.5 passes the handle of a Double holding 5.5.
				__args [2] = new JniArgumentValue ((amount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amount).Handle);
				__args [3] = new JniArgumentValue ((coupon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) coupon).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the four wrappers reachable until the Java constructor returns, because
				// the handles in the argument slots do not keep them alive on their own.
				GC.KeepAlive (type);
				GC.KeepAlive (promotion);
				GC.KeepAlive (amount);
				GC.KeepAlive (coupon);
			}
		}

		public unsafe global::Java.Lang.Double? Amount {
			[global::Android.Runtime.Register ("getAmount", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getAmount.()Ljava/lang/Double;";
				// Calls the Java getter non-virtually and adopts the returned local reference; a
				// null Java value becomes null here.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CouponRequest? Coupon {
			[global::Android.Runtime.Register ("getCoupon", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CouponRequest;", "")]
			get {
				const string __id = "getCoupon.()Lcloud/mellelia/mobile_sdk/models/operation/request/CouponRequest;";
				// The remaining getters follow the same pattern: each read crosses JNI and yields
				// a wrapper for the current Java value, or null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CouponRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromotionRequest? Promotion {
			[global::Android.Runtime.Register ("getPromotion", "()Lcloud/mellelia/mobile_sdk/models/operation/request/PromotionRequest;", "")]
			get {
				const string __id = "getPromotion.()Lcloud/mellelia/mobile_sdk/models/operation/request/PromotionRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromotionRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RequestedPromotionTypeRequest? Type {
			[global::Android.Runtime.Register ("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest;", "")]
			get {
				const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/request/RequestedPromotionTypeRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RequestedPromotionTypeRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
