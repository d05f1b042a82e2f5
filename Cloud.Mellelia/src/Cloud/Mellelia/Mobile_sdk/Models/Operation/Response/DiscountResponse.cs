/*
 * Wraps a Java discount value made of an optional amount and an amount type, in the same peer
 * style as the other response models here. Both public constructors create the Java object through
 * JNI unless a handle is already attached. Both getters fetch the current values from Java on
 * every read. The amount travels as a boxed java.lang.Double, so an absent amount stays null
 * instead of turning into 0.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	[global::Android.Runtime.RegisterAttribute ("cloud/mellelia/mobile_sdk/models/operation/response/DiscountResponse", DoNotGenerateAcw=true)]
	public class DiscountResponse : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference taken from the shared _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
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
		/// Wraps an existing Java DiscountResponse, for example one a getter returns; no Java
		/// constructor runs.
		/// </summary>
		protected DiscountResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Lookup table for this Java class; each signature string below must match a member of
		/// that class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/DiscountResponse", typeof (DiscountResponse));

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe DiscountResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the runtime has already attached a Java object to this peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;


			try {

				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The wrapper takes ownership of the new local reference before Java construction
				// is finished.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;)V", "")]
		public unsafe DiscountResponse (global::Java.Lang.Double? amount, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountAmountTypeResponse? amountType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Two slots in signature order, amount first and then amountType; each null
				// becomes a Java null, so new DiscountResponse(null, type) creates a discount with
				// no amount.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((amount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amount).Handle);
				__args [1] = new JniArgumentValue ((amountType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) amountType).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;)V", ((object) this).GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;)V", this, __args);
			} finally {
				// Keeps both argument wrappers alive until after the JNI calls, whether or not
				// construction succeeds.
				global::System.GC.KeepAlive (amount);
				global::System.GC.KeepAlive (amountType);
			}
		}

		/// <summary>
		/// Returns the Java Double object, not a C# double; callers must check it for null before
		/// reading its value, for example with DoubleValue().
		/// </summary>
		public unsafe global::Java.Lang.Double? Amount {
			[global::Android.Runtime.RegisterAttribute ("getAmount", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getAmount.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// A zero handle from Java gives null here.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls getAmountType nonvirtually and wraps the result as a DiscountAmountTypeResponse
		/// peer.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountAmountTypeResponse? AmountType {
			[global::Android.Runtime.RegisterAttribute ("getAmountType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;", "")]
			get {
				const string __id = "getAmountType.()Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountAmountTypeResponse;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountAmountTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
