/*
 * Wraps a Java response object describing one list line: a count, a product, a product group and
 * three Double price values, all nullable. The six-argument constructor passes its values to the
 * Java constructor in signature order and binds the new Java object to this peer. Each property
 * then calls the matching Java getter through _members on every read, so the values live only on
 * the Java side. Count and prices are boxed Java.Lang.Double objects rather than C# doubles, so a
 * missing value arrives as null and a number must be unwrapped before arithmetic.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response;

// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']"
[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/ProductListItemResponse", DoNotGenerateAcw=true)]
public class ProductListItemResponse : global::Java.Lang.Object {

	/// <summary>
	/// The JniPeerMembers table for this Java class. The constructors and all six getters resolve
	/// their JNI IDs through it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/ProductListItemResponse", typeof (ProductListItemResponse));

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
	/// The runtime uses this to wrap an existing Java object, such as one returned from a Java
	/// call. transfer decides whether the wrapper takes over the reference.
	/// </summary>
	protected ProductListItemResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/constructor[@name='ProductListItemResponse' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe ProductListItemResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Skips creation when a Java instance already backs this peer, so the wrapper ends up with
		// a single Java object.
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniObjectReference o;
			// With the empty signature, the Java no-argument constructor runs. This class exposes
			// no setters, so the values read later are whatever that constructor leaves.
			o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		} finally {
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/constructor[@name='ProductListItemResponse' and count(parameter)=6 and parameter[1][@type='java.lang.Double'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.response.ProductResponse'] and parameter[3][@type='cloud.mellelia.mobile_sdk.models.operation.response.ProductGroupResponse'] and parameter[4][@type='java.lang.Double'] and parameter[5][@type='java.lang.Double'] and parameter[6][@type='java.lang.Double']]"
	[Register (".ctor", "(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductGroupResponse;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Double;)V", "")]
	public unsafe ProductListItemResponse (global::Java.Lang.Double? count, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse? product, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductGroupResponse? productGroup, global::Java.Lang.Double? pricePerItem, global::Java.Lang.Double? priceOfLine, global::Java.Lang.Double? price) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			// The argument slots follow the Java signature exactly: count, product, productGroup,
			// pricePerItem, priceOfLine, price. Four of them are Double, so swapping two of them
			// at a call site still compiles and stores the wrong value.
			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (count);
			__args [1] = new JniArgumentValue (product);
			__args [2] = new JniArgumentValue (productGroup);
			__args [3] = new JniArgumentValue (pricePerItem);
			__args [4] = new JniArgumentValue (priceOfLine);
			__args [5] = new JniArgumentValue (price);
			JniObjectReference o;
			// Example: new ProductListItemResponse(c, p, g, a, b, d) stores a as pricePerItem, b
			// as priceOfLine and d as price. They are read back through PricePerItem, PriceOfLine
			// and Price.
			o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductGroupResponse;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Double;)V", this.GetType (), __args);
			// The handle is bound before FinishCreateInstance, which needs this peer's handle as
			// its target.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductGroupResponse;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Double;)V", this, __args);
		} finally {
			// Each argument stays reachable until both JNI calls return. This stops finalization
			// from releasing any of their Java references in the middle of construction.
			global::System.GC.KeepAlive (count);
			global::System.GC.KeepAlive (product);
			global::System.GC.KeepAlive (productGroup);
			global::System.GC.KeepAlive (pricePerItem);
			global::System.GC.KeepAlive (priceOfLine);
			global::System.GC.KeepAlive (price);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/method[@name='getCount' and count(parameter)=0]"
	public unsafe global::Java.Lang.Double? Count {
		[Register ("getCount", "()Ljava/lang/Double;", "")]
		get {
			const string __id = "getCount.()Ljava/lang/Double;";
			try {
				// Calls this class's getCount nonvirtually. The result is a Java.Lang.Double or
				// null, so check for null before unwrapping it with DoubleValue.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/method[@name='getPrice' and count(parameter)=0]"
	public unsafe global::Java.Lang.Double? Price {
		[Register ("getPrice", "()Ljava/lang/Double;", "")]
		get {
			const string __id = "getPrice.()Ljava/lang/Double;";
			try {
				// Price is a separate Java value from PricePerItem and PriceOfLine. Nothing here
				// computes one from the others; each is read exactly as Java stores it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/method[@name='getPriceOfLine' and count(parameter)=0]"
	public unsafe global::Java.Lang.Double? PriceOfLine {
		[Register ("getPriceOfLine", "()Ljava/lang/Double;", "")]
		get {
			const string __id = "getPriceOfLine.()Ljava/lang/Double;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// As with every getter here, each read crosses JNI and looks up or creates a
				// wrapper. Keep the result in a local when it is used several times.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/method[@name='getPricePerItem' and count(parameter)=0]"
	public unsafe global::Java.Lang.Double? PricePerItem {
		[Register ("getPricePerItem", "()Ljava/lang/Double;", "")]
		get {
			const string __id = "getPricePerItem.()Ljava/lang/Double;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/method[@name='getProduct' and count(parameter)=0]"
	public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse? Product {
		[Register ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;", "")]
		get {
			const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Returns the nested ProductResponse wrapper, or null when Java returns null. That
				// object's own fields are read through further JNI calls.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductListItemResponse']/method[@name='getProductGroup' and count(parameter)=0]"
	public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductGroupResponse? ProductGroup {
		[Register ("getProductGroup", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductGroupResponse;", "")]
		get {
			const string __id = "getProductGroup.()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductGroupResponse;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The group comes back as a ProductGroupResponse, whose Ids getter reads the
				// group's Ids with another JNI call.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductGroupResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

}
