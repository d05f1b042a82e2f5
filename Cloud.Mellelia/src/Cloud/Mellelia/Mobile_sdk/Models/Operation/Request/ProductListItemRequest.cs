/*
 * Exposes the Java class cloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest
 * to .NET as a managed peer object. Each public constructor packs its arguments into a
 * stack-allocated JNI argument array and asks the Java side to build an instance through the
 * constructor whose JNI signature matches. It then adopts the returned reference as this object's
 * handle. The read-only properties call the Java getters without virtual dispatch and wrap each
 * returned reference as a managed object. Every lookup goes through the single static _members
 * table, so all members depend on its Java class name matching the Register attribute.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest", DoNotGenerateAcw=true)]
	public class ProductListItemRequest : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle held by _members; `new` hides the base class member of the
		/// same name, so code that reaches it through this type gets the ProductListItemRequest
		/// class rather than java.lang.Object.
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
		/// Wraps a Java reference that already exists, such as one returned from Java; transfer
		/// tells the base class whether this peer takes ownership of that reference or only borrows
		/// it.
		/// </summary>
		protected ProductListItemRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Ljava/lang/Double;)V", "")]
		public unsafe ProductListItemRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductGroupRequest? productGroup, global::Java.Lang.Double? pricePerItem) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so Handle is normally still zero here.
			// If a handle is already set, the Java object already exists and the constructor
			// returns without creating a second one.
			if (base.Handle != IntPtr.Zero)
				return;

			try {
				// Two slots, one per parameter in the JNI signature, in the same order; the memory
				// lives on the stack only until this constructor returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is passed as IntPtr.Zero, which Java receives as a null
				// reference.
				__args [0] = new JniArgumentValue ((productGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productGroup).Handle);
				__args [1] = new JniArgumentValue ((pricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pricePerItem).Handle);
				// The signature string selects which Java constructor overload runs, so it must
				// list exactly the types placed in __args, in order; passing GetType() lets a
				// managed subclass be constructed through the same path.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Ljava/lang/Double;)V", this.GetType (), __args);
				// Binds the new Java object to this peer before FinishCreateInstance runs.
				// TransferLocalRef hands the local reference to the peer, so the peer owns it from
				// here on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature and argument array; the two calls
				// must use identical strings or the object would be started and finished with
				// different constructors.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Ljava/lang/Double;)V", this, __args);
			} finally {
				// Only raw handles were copied into __args, so the managed wrappers are kept
				// reachable until after both JNI calls; otherwise they could be collected and
				// their Java references released while still in use.
				global::System.GC.KeepAlive (productGroup);
				global::System.GC.KeepAlive (pricePerItem);
			}
		}

		/// <summary>
		/// Same steps as the ProductGroupRequest overload; only the JNI signature differs, which
		/// makes Java choose the overload taking a ProductRequest.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;)V", "")]
		public unsafe ProductListItemRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? product, global::Java.Lang.Double? pricePerItem) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (base.Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				__args [1] = new JniArgumentValue ((pricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pricePerItem).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (product);
				global::System.GC.KeepAlive (pricePerItem);
			}
		}

		/// <summary>
		/// count is passed as a primitive double ("D" in the signature) and can never be null,
		/// while price and isPricePerItem are boxed Java objects that may be null.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(DLcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Ljava/lang/Double;Ljava/lang/Boolean;)V", "")]
		public unsafe ProductListItemRequest (double count, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductGroupRequest? productGroup, global::Java.Lang.Double? price, global::Java.Lang.Boolean? isPricePerItem) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (base.Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// The double is stored by value in the argument slot, with no handle behind it, so
				// count needs no KeepAlive in the finally block.
				__args [0] = new JniArgumentValue (count);
				__args [1] = new JniArgumentValue ((productGroup == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productGroup).Handle);
				__args [2] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
				__args [3] = new JniArgumentValue ((isPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) isPricePerItem).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(DLcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Ljava/lang/Double;Ljava/lang/Boolean;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DLcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Ljava/lang/Double;Ljava/lang/Boolean;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (productGroup);
				global::System.GC.KeepAlive (price);
				global::System.GC.KeepAlive (isPricePerItem);
			}
		}

		/// <summary>
		/// Mirrors the previous constructor but selects the Java overload taking a ProductRequest
		/// instead of a ProductGroupRequest.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(DLcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;Ljava/lang/Boolean;)V", "")]
		public unsafe ProductListItemRequest (double count, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? product, global::Java.Lang.Double? price, global::Java.Lang.Boolean? isPricePerItem) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (base.Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (count);
				__args [1] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				__args [2] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
				__args [3] = new JniArgumentValue ((isPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) isPricePerItem).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(DLcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;Ljava/lang/Boolean;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DLcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Ljava/lang/Double;Ljava/lang/Boolean;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (product);
				global::System.GC.KeepAlive (price);
				global::System.GC.KeepAlive (isPricePerItem);
			}
		}

		/// <summary>
		/// All three arguments are primitives (DDZ: double, double, boolean), so there are no
		/// managed wrappers whose handles must outlive the call and no try/finally is needed.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(DDZ)V", "")]
		public unsafe ProductListItemRequest (double count, double price, bool isPricePerItem) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (base.Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (count);
			__args [1] = new JniArgumentValue (price);
			__args [2] = new JniArgumentValue (isPricePerItem);
			var __r = _members.InstanceMethods.StartCreateInstance ("(DDZ)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(DDZ)V", this, __args);
		}

		/// <summary>
		/// The single boxed Double may be null; in that case IntPtr.Zero is sent and Java receives
		/// a null count.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Double;)V", "")]
		public unsafe ProductListItemRequest (global::Java.Lang.Double? count) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (base.Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((count == null) ? IntPtr.Zero : ((global::Java.Lang.Object) count).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Double;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Double;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (count);
			}
		}

		/// <summary>
		/// Each read crosses JNI again, with no caching. The local reference returned by getCount
		/// is adopted with TransferLocalRef, and a null Java result comes back as null.
		/// </summary>
		public unsafe global::Java.Lang.Double? Count {
			[global::Android.Runtime.Register ("getCount", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getCount.()Ljava/lang/Double;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Read-only here; the value comes from the Java getPriceOfLine on every access, so it
		/// reflects whatever the Java object reports at that moment.
		/// </summary>
		public unsafe global::Java.Lang.Double? PriceOfLine {
			[global::Android.Runtime.Register ("getPriceOfLine", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getPriceOfLine.()Ljava/lang/Double;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Java.Lang.Double? PricePerItem {
			[global::Android.Runtime.Register ("getPricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getPricePerItem.()Ljava/lang/Double;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Yields the Java product as a ProductRequest peer, or null when the Java getter returns
		/// null.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? Product {
			[global::Android.Runtime.Register ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;", "")]
			get {
				const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Yields the Java product group as a ProductGroupRequest peer, or null when the Java
		/// getter returns null.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductGroupRequest? ProductGroup {
			[global::Android.Runtime.Register ("getProductGroup", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;", "")]
			get {
				const string __id = "getProductGroup.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductGroupRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Resolves constructors and getters by their JNI signature strings against this Java class
		/// name, which must match the Register attribute on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest", typeof (ProductListItemRequest));
	}
}
