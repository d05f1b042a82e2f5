/*
 * Exposes a Java enum of discount request types to managed code over JNI. The two constants are
 * read from the Java class's static fields. ValueOf and Values call the enum's static methods, and
 * each returned Java reference is wrapped as a managed DiscountTypeRequest. Every member goes
 * through the single _members table, which finds the Java class by its JNI name and looks up
 * fields and methods by name-plus-signature strings. Instances come only from existing Java
 * references passed to the internal constructor, so managed code cannot define new constants.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountTypeRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest", DoNotGenerateAcw=true)]
	public sealed class DiscountTypeRequest : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountTypeRequest']/field[@name='EXTERNAL_PROMO_ACTION']"
		[Register ("EXTERNAL_PROMO_ACTION")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest ExternalPromoAction {
			get {
				// Each read fetches the static field again. The key is the field name and its JNI
				// type descriptor joined by a dot. TransferLocalRef hands the returned local
				// reference to the wrapper, which then owns releasing it.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest> (_members.StaticFields.GetObjectValue ("EXTERNAL_PROMO_ACTION.Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountTypeRequest']/field[@name='PROMO_CODE']"
		[Register ("PROMO_CODE")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest PromoCode {
			get {
				// Works the same way as ExternalPromoAction; only the field name differs. A wrong
				// name or descriptor here fails only at run time, when the field lookup is made.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest> (_members.StaticFields.GetObjectValue ("PROMO_CODE.Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java class handle resolved by _members. It is marked new because it hides a member
		/// of the same name in the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the base Java.Lang.Object this class's member table, so inherited calls
			// resolve against this Java class.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports this Java class handle to the base class, together with ThresholdType below.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type paired with the Java class in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells whether this wrapper takes ownership of
		/// that reference.
		/// </summary>
		internal DiscountTypeRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Created once when the class is first used. Every property and method here depends on it,
		/// so the JNI name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest", typeof (DiscountTypeRequest));

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountTypeRequest']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest ValueOf (string value)
		{
			// Makes a Java string local reference from value. The Java valueOf throws if the name
			// matches no constant, for example "promo_code" instead of "PROMO_CODE".
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// One-slot argument array on the stack, valid only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;", __args);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the Java call throws, so repeated lookups do not pile up local
				// references.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='DiscountTypeRequest']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest[] Values ()
		{
			// No arguments, so the array pointer is null. The returned Java array is converted to
			// a managed array of wrappers in the Java declaration order, which gives two entries
			// for the constants shown.
			return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountTypeRequest;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountTypeRequest));
		}
	}
}
