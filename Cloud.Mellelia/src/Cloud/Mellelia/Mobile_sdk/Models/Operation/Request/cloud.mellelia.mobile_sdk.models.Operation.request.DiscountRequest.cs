/*
 * Wraps a Java discount request so managed code can create one from either a promo code or an
 * external promo action, each with an optional amount, and then read the parts back. Each
 * constructor packs two object handles into a JNI argument array that matches one Java constructor
 * signature, then creates the object through the shared _members table. The getters call
 * no-argument Java methods through the same table and wrap the results.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/DiscountRequest", DoNotGenerateAcw=true)]
	public class DiscountRequest : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the DiscountRequest Java class, found through _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the static member table to the base type; every instance shares it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle of this binding, given to the base type alongside ThresholdType.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports typeof(DiscountRequest), the type registered with _members, even for managed
		/// subclasses.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java DiscountRequest; transfer decides whether the wrapper
		/// takes ownership of javaReference.
		/// </summary>
		protected DiscountRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Finds the Java class by its JNI name; the constructors and getters here all find their
		/// Java methods through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/DiscountRequest", typeof (DiscountRequest));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountRequest']/constructor[@name='DiscountRequest' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.request.ExternalPromoActionRequest'] and parameter[2][@type='java.lang.Double']]"
		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/ExternalPromoActionRequest;Ljava/lang/Double;)V", "")]
		public unsafe DiscountRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ExternalPromoActionRequest? externalPromoAction, global::Java.Lang.Double? amount)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the handle is already set, as when the Java side created the
			// object first.
			if (Handle != IntPtr.Zero)
				return;

			// No temporary references are created here, since both arguments are existing
			// wrappers, so finally has only GC.KeepAlive work to do.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((externalPromoAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) externalPromoAction).Handle);
				// The amount is a boxed Java Double rather than a C# double, so a missing amount
				// can be passed as null, which becomes IntPtr.Zero.
				__args [1] = new JniArgumentValue ((amount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amount).Handle);
				// The signature selects the Java constructor that takes an
				// ExternalPromoActionRequest. The other constructor differs only in its first
				// parameter type, so this string alone decides which one runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/ExternalPromoActionRequest;Ljava/lang/Double;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/ExternalPromoActionRequest;Ljava/lang/Double;)V", this, __args);
			} finally {
				// Keeps both wrappers alive until the JNI call returns, so their handles stay
				// valid while the Java constructor reads them.
				GC.KeepAlive (externalPromoAction);
				GC.KeepAlive (amount);
			}
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountRequest']/constructor[@name='DiscountRequest' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.request.PromoCodeRequest'] and parameter[2][@type='java.lang.Double']]"
		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Ljava/lang/Double;)V", "")]
		public unsafe DiscountRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest? promoCode, global::Java.Lang.Double? amount)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot 0 holds the promo code here, where the other constructor puts the external
				// promo action; each sits first in its own signature.
				__args [0] = new JniArgumentValue ((promoCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promoCode).Handle);
				__args [1] = new JniArgumentValue ((amount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amount).Handle);
				// Selects the PromoCodeRequest constructor. The string must match the one given to
				// FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Ljava/lang/Double;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Ljava/lang/Double;)V", this, __args);
			} finally {
				GC.KeepAlive (promoCode);
				GC.KeepAlive (amount);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountRequest']/method[@name='getAmount' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? Amount {
			// Returns a Java Double wrapper rather than a C# double, so reading the number takes a
			// further call on the wrapper. A Java null comes back as null.
			[Register ("getAmount", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getAmount.()Ljava/lang/Double;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountRequest']/method[@name='getExternalPromoAction' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ExternalPromoActionRequest? ExternalPromoAction {
			// Wraps the external promo action that Java returns; the wrapper takes ownership of
			// the local reference.
			[Register ("getExternalPromoAction", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ExternalPromoActionRequest;", "")]
			get {
				const string __id = "getExternalPromoAction.()Lcloud/mellelia/mobile_sdk/models/operation/request/ExternalPromoActionRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ExternalPromoActionRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountRequest']/method[@name='getPromoCode' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest? PromoCode {
			// Wraps the promo code object that Java returns, with the same ownership transfer as
			// the other getters.
			[Register ("getPromoCode", "()Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;", "")]
			get {
				const string __id = "getPromoCode.()Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountRequest']/method[@name='getType' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest? Type {
			// Neither constructor takes a type, so this value comes from the Java class. It is
			// exposed as a DiscountTypeRequest wrapper object, not a managed enum.
			[Register ("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;", "")]
			get {
				const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
