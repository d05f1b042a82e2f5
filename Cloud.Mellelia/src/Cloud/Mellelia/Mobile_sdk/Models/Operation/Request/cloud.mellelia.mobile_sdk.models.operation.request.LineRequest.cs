/*
 * Exposes the Java LineRequest class to .NET through JNI: one line with its prices, quantity,
 * custom fields, line id and number, discounts and product. The two public constructors differ
 * only in the quantity's type. One passes it to Java as a double and the other as an int, so each
 * binds to a different Java constructor signature. Either one creates the Java object, attaches
 * this managed instance to it, then runs the Java constructor with ten arguments. The properties
 * call the Java getters without virtual dispatch and wrap each returned reference. All JNI lookups
 * share the static _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/LineRequest", DoNotGenerateAcw=true)]
	public class LineRequest : global::Java.Lang.Object {
		/// <summary>
		/// Gives other bindings the JNI handle of the Java LineRequest class, read from the shared
		/// _members each time.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Makes the Java.Lang.Object base use LineRequest's own _members for its JNI calls instead
		/// of the base class's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java LineRequest class handle to the base class; it is the same value
		/// class_ref gives.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs that Java class with LineRequest, or a registered managed subclass, as its managed
		/// type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets the runtime wrap a LineRequest that already exists in Java, such as one returned by
		/// another binding's getter. transfer says whether this wrapper becomes owner of the
		/// reference and must release it.
		/// </summary>
		protected LineRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/constructor[@name='LineRequest' and count(parameter)=10 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[4][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[5][@type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'][@managed-type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'] and parameter[6][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[7][@type='java.lang.String'][@managed-type='string'] and parameter[8][@type='java.lang.Integer'][@managed-type='java.lang.Integer'] and parameter[9][@type='java.util.List'][@managed-type='System.Collections.Generic.IList&lt;cloud.mellelia.mobile_sdk.models.operation.request.DiscountRequest&gt;'] and parameter[10][@type='cloud.mellelia.mobile_sdk.models.operation.request.ProductRequest'][@managed-type='cloud.mellelia.mobile_sdk.models.operation.request.ProductRequest']]"
		[global::Android.Runtime.Register (".ctor", "(DDLjava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/Integer;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V", "")]
		public unsafe LineRequest (double basePricePerItem, double quantity, Java.Lang.Double? minPricePerItem, Java.Lang.Double? costPricePerItem, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields, Java.Lang.Double? discountedPricePerLine, string? lineId, Java.Lang.Integer? lineNumber, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest?>? discounts, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? product) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once if a Java peer is already attached, so no second Java object is
			// built for this instance.
			if (Handle != IntPtr.Zero)
				return;

			// Makes a Java string from lineId and holds a local reference this constructor must
			// free; a null lineId gives a zero handle, which Java receives as null.
			IntPtr native_lineId = JNIEnv.NewString (lineId);
			// Builds a Java list from discounts and holds a local reference to it, which the
			// finally block frees.
			IntPtr native_discounts = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest>.ToLocalJniHandle (discounts);
			try {
				// The ten slots must follow the order of the JNI signature: D for each double,
				// then object references, where a zero handle means null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				// basePricePerItem and quantity go by value as Java doubles, so they cannot be
				// null and need no KeepAlive in the finally block.
				__args [0] = new JniArgumentValue (basePricePerItem);
				__args [1] = new JniArgumentValue (quantity);
				__args [2] = new JniArgumentValue ((minPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) minPricePerItem).Handle);
				__args [3] = new JniArgumentValue ((costPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) costPricePerItem).Handle);
				__args [4] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				__args [5] = new JniArgumentValue ((discountedPricePerLine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountedPricePerLine).Handle);
				__args [6] = new JniArgumentValue (native_lineId);
				__args [7] = new JniArgumentValue ((lineNumber == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lineNumber).Handle);
				__args [8] = new JniArgumentValue (native_discounts);
				__args [9] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
			   // Allocates the Java object for GetType(), takes over its local reference, and only
			   // then runs the matching Java constructor with the same arguments; doing it in
			   // another order would leave the constructor without an attached peer.
			   JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(DDLjava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/Integer;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DDLjava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/Integer;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V", this, __args);
			} finally {
				// Frees both local references made above on every path, including when the Java
				// constructor throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_lineId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_discounts);
				// Keeps each managed wrapper alive until the JNI call returns, so none is
				// collected, and its handle released, while __args still holds it.
				global::System.GC.KeepAlive (minPricePerItem);
				global::System.GC.KeepAlive (costPricePerItem);
				global::System.GC.KeepAlive (customFields);
				global::System.GC.KeepAlive (discountedPricePerLine);
				global::System.GC.KeepAlive (lineNumber);
				global::System.GC.KeepAlive (discounts);
				global::System.GC.KeepAlive (product);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/constructor[@name='LineRequest' and count(parameter)=10 and parameter[1][@type='double'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[4][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[5][@type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'][@managed-type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'] and parameter[6][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[7][@type='java.lang.String'][@managed-type='string'] and parameter[8][@type='java.lang.Integer'][@managed-type='java.lang.Integer'] and parameter[9][@type='java.util.List'][@managed-type='System.Collections.Generic.IList&lt;cloud.mellelia.mobile_sdk.models.operation.request.DiscountRequest&gt;'] and parameter[10][@type='cloud.mellelia.mobile_sdk.models.operation.request.ProductRequest'][@managed-type='cloud.mellelia.mobile_sdk.models.operation.request.ProductRequest']]"
		[global::Android.Runtime.Register (".ctor", "(DILjava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/Integer;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V", "")]
		public unsafe LineRequest (double basePricePerItem, int quantity, Java.Lang.Double? minPricePerItem, Java.Lang.Double? costPricePerItem, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields, Java.Lang.Double? discountedPricePerLine, string? lineId, Java.Lang.Integer? lineNumber, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest?>? discounts, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? product) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This overload matches an int quantity. A call with the literal 3 binds here, and
			// Java gets signature "(DI...)". A call with 2.5 binds to the double overload above
			// and gets "(DD...)".
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_lineId = JNIEnv.NewString (lineId);
			IntPtr native_discounts = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest>.ToLocalJniHandle (discounts);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (basePricePerItem);
				// quantity goes by value as a Java int; the other arguments are built exactly as
				// in the double overload.
				__args [1] = new JniArgumentValue (quantity);
				__args [2] = new JniArgumentValue ((minPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) minPricePerItem).Handle);
				__args [3] = new JniArgumentValue ((costPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) costPricePerItem).Handle);
				__args [4] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				__args [5] = new JniArgumentValue ((discountedPricePerLine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountedPricePerLine).Handle);
				__args [6] = new JniArgumentValue (native_lineId);
				__args [7] = new JniArgumentValue ((lineNumber == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lineNumber).Handle);
				__args [8] = new JniArgumentValue (native_discounts);
				__args [9] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
			   JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(DILjava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/Integer;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DILjava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/Integer;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V", this, __args);
			} finally {
				// Frees the string and list references whether or not construction succeeds.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_lineId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_discounts);
				global::System.GC.KeepAlive (minPricePerItem);
				global::System.GC.KeepAlive (costPricePerItem);
				global::System.GC.KeepAlive (customFields);
				global::System.GC.KeepAlive (discountedPricePerLine);
				global::System.GC.KeepAlive (lineNumber);
				global::System.GC.KeepAlive (discounts);
				global::System.GC.KeepAlive (product);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getBasePricePerItem' and count(parameter)=0]"
		public unsafe Java.Lang.Double? BasePricePerItem {
			[global::Android.Runtime.Register ("getBasePricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getBasePricePerItem.()Ljava/lang/Double;";
				// Calls LineRequest's own getBasePricePerItem without virtual dispatch; the
				// name.signature key in __id selects the cached method ID in _members.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned reference in a Java.Lang.Double and frees the local
				// reference; a Java null comes back as null.
				return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getCostPricePerItem' and count(parameter)=0]"
		public unsafe Java.Lang.Double? CostPricePerItem {
			[global::Android.Runtime.Register ("getCostPricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getCostPricePerItem.()Ljava/lang/Double;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getCustomFields' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? CustomFields {
			[global::Android.Runtime.Register ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get {
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the result as CustomFields; a Java null comes back as null, not as an
				// empty object.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getDiscountedPricePerLine' and count(parameter)=0]"
		public unsafe Java.Lang.Double? DiscountedPricePerLine {
			[global::Android.Runtime.Register ("getDiscountedPricePerLine", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getDiscountedPricePerLine.()Ljava/lang/Double;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned reference in a Java.Lang.Double; a Java null gives null.
				return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getDiscounts' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest>? Discounts {
			[global::Android.Runtime.Register ("getDiscounts", "()Ljava/util/List;", "")]
			get {
				const string __id = "getDiscounts.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned java.util.List in a JavaList of DiscountRequest; a Java null
				// gives null, not an empty list.
				return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getLineId' and count(parameter)=0]"
		public unsafe string? LineId {
			[global::Android.Runtime.Register ("getLineId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getLineId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the Java string to a .NET string and frees the local reference; a Java
				// null gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getLineNumber' and count(parameter)=0]"
		public unsafe Java.Lang.Integer? LineNumber {
			[global::Android.Runtime.Register ("getLineNumber", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getLineNumber.()Ljava/lang/Integer;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the boxed Java Integer; callers must unbox it and check for null.
				return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getMinPricePerItem' and count(parameter)=0]"
		public unsafe Java.Lang.Double? MinPricePerItem {
			[global::Android.Runtime.Register ("getMinPricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getMinPricePerItem.()Ljava/lang/Double;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same pattern as BasePricePerItem, for the Java minimum price getter.
				return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getProduct' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? Product {
			[global::Android.Runtime.Register ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;", "")]
			get {
				const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned ProductRequest, or returns null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getQuantity' and count(parameter)=0]"
		public unsafe Java.Lang.Number? Quantity {
			// The Java getter returns java.lang.Number, whichever constructor overload built the
			// object, so callers read the value through Number's conversion methods.
			[global::Android.Runtime.Register ("getQuantity", "()Ljava/lang/Number;", "")]
			get {
				const string __id = "getQuantity.()Ljava/lang/Number;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Java.Lang.Number> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='LineRequest']/method[@name='getQuantityType' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.QuantityTypeRequest? QuantityType {
			// Neither constructor takes a quantity type, so this value comes entirely from the
			// Java object.
			[global::Android.Runtime.Register ("getQuantityType", "()Lcloud/mellelia/mobile_sdk/models/operation/request/QuantityTypeRequest;", "")]
			get {
				const string __id = "getQuantityType.()Lcloud/mellelia/mobile_sdk/models/operation/request/QuantityTypeRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.QuantityTypeRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Created once per type from the JNI class name and LineRequest. Both constructors and all
		/// getters in this class find their Java class and method IDs through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/LineRequest", typeof (LineRequest));
	}
}
