/*
 * Exposes the Java ItemRequest class to .NET through JNI, so managed code can create one from a
 * base price, a product, a minimum price and a list of requested promotions, and read those values
 * back. Each public constructor creates the Java object first, then binds this managed instance to
 * it as its peer, and then runs the Java constructor. Each property calls the matching Java getter
 * and wraps the reference it returns. All JNI lookups, for the class and for every method, go
 * through the one static _members instance shared by all ItemRequest objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ItemRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/ItemRequest", DoNotGenerateAcw=true)]
	public class ItemRequest : global::Java.Lang.Object {

		/// <summary>
		/// Gives other bindings the JNI handle of the Java ItemRequest class, taken from the shared
		/// _members rather than looked up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the Java.Lang.Object base this class's own _members, so the base class's JNI calls
		/// resolve against the Java ItemRequest class and not the base's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle that this binding stands for, the same handle class_ref
		/// returns, to the Java.Lang.Object base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports ItemRequest, or the managed subclass registered in _members, as the managed type
		/// matching that Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists, as GetObject does in the
		/// getters of other types; transfer says whether this wrapper takes over and later releases
		/// the given reference.
		/// </summary>
		protected ItemRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ItemRequest']/constructor[@name='ItemRequest' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ItemRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle here means a Java peer is already attached, so the constructor
			// returns instead of creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			   // The three steps must run in this order: allocate the Java object, let this
			   // managed instance own its local reference, then run the Java no-argument
			   // constructor on it. Passing GetType() instead of typeof(ItemRequest) lets a
			   // managed subclass be created as its own Java class.
			   JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ItemRequest']/constructor[@name='ItemRequest' and count(parameter)=4 and parameter[1][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.request.ProductRequest'][@managed-type='cloud.mellelia.mobile_sdk.models.operation.request.ProductRequest'] and parameter[3][@type='java.lang.Double'][@managed-type='java.lang.Double'] and parameter[4][@type='java.util.List'][@managed-type='System.Collections.Generic.IList&lt;cloud.mellelia.mobile_sdk.models.operation.request.RequestedPromotionRequest&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;Ljava/util/List;)V", "")]
		public unsafe ItemRequest (Java.Lang.Double? basePricePerItem, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? product, Java.Lang.Double? minPricePerItem, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RequestedPromotionRequest?>? requestedPromotions) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed list into a Java list and returns a local reference that this
			// constructor owns and must free; the finally block frees it.
			IntPtr native_requestedPromotions = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RequestedPromotionRequest>.ToLocalJniHandle (requestedPromotions);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null wrapper becomes a zero handle, which Java receives as null; the same rule
				// applies to product and minPricePerItem.
				__args [0] = new JniArgumentValue ((basePricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) basePricePerItem).Handle);
				__args [1] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				__args [2] = new JniArgumentValue ((minPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) minPricePerItem).Handle);
				__args [3] = new JniArgumentValue (native_requestedPromotions);
			   JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;Ljava/util/List;)V", this, __args);
			} finally {
				// Frees the local list reference even when construction throws, so repeated calls
				// do not use up the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_requestedPromotions);
				// Keeps each managed wrapper reachable until the JNI call has finished, so none is
				// collected, and its Java reference released, while its raw handle is still in
				// __args.
				global::System.GC.KeepAlive (basePricePerItem);
				global::System.GC.KeepAlive (product);
				global::System.GC.KeepAlive (minPricePerItem);
				global::System.GC.KeepAlive (requestedPromotions);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ItemRequest']/method[@name='getBasePricePerItem' and count(parameter)=0]"
		public unsafe Java.Lang.Double? BasePricePerItem {
			[global::Android.Runtime.Register ("getBasePricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getBasePricePerItem.()Ljava/lang/Double;";
				// Calls ItemRequest's own getBasePricePerItem without virtual dispatch, so an
				// override in a Java subclass is not used. __id has the form name.signature and is
				// the key _members uses to find the method.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned local reference in a Java.Lang.Double and frees that
				// reference; a Java null comes back as null.
				return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ItemRequest']/method[@name='getMinPricePerItem' and count(parameter)=0]"
		public unsafe Java.Lang.Double? MinPricePerItem {
			[global::Android.Runtime.Register ("getMinPricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getMinPricePerItem.()Ljava/lang/Double;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ItemRequest']/method[@name='getProduct' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? Product {
			[global::Android.Runtime.Register ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;", "")]
			get {
				const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ItemRequest']/method[@name='getRequestedPromotions' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RequestedPromotionRequest>? RequestedPromotions {
			[global::Android.Runtime.Register ("getRequestedPromotions", "()Ljava/util/List;", "")]
			get {
				const string __id = "getRequestedPromotions.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned java.util.List in a JavaList of RequestedPromotionRequest; a
				// Java null gives null, not an empty list.
				return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RequestedPromotionRequest>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Built once per type from the JNI class name and the managed type. Every constructor and
		/// getter above depends on it to find the Java class and its method IDs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/ItemRequest", typeof (ItemRequest));
	}
}
