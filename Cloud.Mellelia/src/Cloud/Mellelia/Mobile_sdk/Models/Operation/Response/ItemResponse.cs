/*
 * Wraps a Java line-item record for an operation, holding a product, three prices, a list of
 * applied promotions and a list of placeholders. The six-argument constructor turns each managed
 * list into a Java List reference, builds the Java object through JNI, then releases those list
 * references, while the object arguments travel as their existing handles. Every getter calls the
 * Java accessor nonvirtually and wraps the result, so prices come back as nullable
 * java.lang.Double objects and lists as IList wrappers over Java lists. As with the other response
 * peers, construction is skipped when a handle is already attached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	[global::Android.Runtime.RegisterAttribute ("cloud/mellelia/mobile_sdk/models/operation/response/ItemResponse", DoNotGenerateAcw=true)]
	public class ItemResponse : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference from the shared _members table.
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
		/// Wraps an ItemResponse that already exists in Java; transfer decides who owns the
		/// incoming reference.
		/// </summary>
		protected ItemResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Maps the Java class name to this managed type for every lookup below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/ItemResponse", typeof (ItemResponse));

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe ItemResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means this peer is bound to an existing Java object, so no
			// new one is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;


			try {

				// The runtime type is passed so a managed subclass gets its own Java class.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Ljava/lang/Double;Ljava/lang/Double;Ljava/util/List;Ljava/util/List;)V", "")]
		public unsafe ItemResponse (global::Java.Lang.Double? basePricePerItem, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse? product, global::Java.Lang.Double? minPricePerItem, global::Java.Lang.Double? priceForCustomer, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionResponse?>? appliedPromotions, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PlaceholderResponse?>? placeholders) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each managed list becomes a Java List local reference before the try, and a null
			// list becomes a Java null; these references belong to this constructor and are
			// deleted in the finally block.
			IntPtr native_appliedPromotions = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionResponse?>.ToLocalJniHandle (appliedPromotions);
			IntPtr native_placeholders = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PlaceholderResponse?>.ToLocalJniHandle (placeholders);
			try {
				// Six slots in signature order: base price, product, minimum price, price for
				// customer, promotions, placeholders. The three prices share one type, so swapping
				// two still compiles; passing (100, product, 80, 90, ...) sets base 100, minimum
				// 80 and customer 90.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((basePricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) basePricePerItem).Handle);
				__args [1] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				__args [2] = new JniArgumentValue ((minPricePerItem == null) ? IntPtr.Zero : ((global::Java.Lang.Object) minPricePerItem).Handle);
				__args [3] = new JniArgumentValue ((priceForCustomer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) priceForCustomer).Handle);
				// The list slots take the temporary list references, not a wrapper handle.
				__args [4] = new JniArgumentValue (native_appliedPromotions);
				__args [5] = new JniArgumentValue (native_placeholders);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Ljava/lang/Double;Ljava/lang/Double;Ljava/util/List;Ljava/util/List;)V", ((object) this).GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Ljava/lang/Double;Ljava/lang/Double;Ljava/util/List;Ljava/util/List;)V", this, __args);
			} finally {
				// Deletes the temporary list references even if construction throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_appliedPromotions);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_placeholders);
				// Keeps every argument, lists included, reachable until the JNI calls are done.
				global::System.GC.KeepAlive (basePricePerItem);
				global::System.GC.KeepAlive (product);
				global::System.GC.KeepAlive (minPricePerItem);
				global::System.GC.KeepAlive (priceForCustomer);
				global::System.GC.KeepAlive (appliedPromotions);
				global::System.GC.KeepAlive (placeholders);
			}
		}

		/// <summary>
		/// Calls getAppliedPromotions nonvirtually; FromJniHandle takes over the returned local
		/// reference and wraps the Java list as an IList, or gives null when Java returns null.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionResponse?>? AppliedPromotions {
			[global::Android.Runtime.RegisterAttribute ("getAppliedPromotions", "()Ljava/util/List;", "")]
			get {
				const string __id = "getAppliedPromotions.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AppliedPromotionResponse?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Base price per item as a Java Double; null means Java returned no value.
		/// </summary>
		public unsafe global::Java.Lang.Double? BasePricePerItem {
			[global::Android.Runtime.RegisterAttribute ("getBasePricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getBasePricePerItem.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Minimum price per item, read from getMinPricePerItem on each access.
		/// </summary>
		public unsafe global::Java.Lang.Double? MinPricePerItem {
			[global::Android.Runtime.RegisterAttribute ("getMinPricePerItem", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getMinPricePerItem.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same list pattern as AppliedPromotions, for getPlaceholders.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PlaceholderResponse?>? Placeholders {
			[global::Android.Runtime.RegisterAttribute ("getPlaceholders", "()Ljava/util/List;", "")]
			get {
				const string __id = "getPlaceholders.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PlaceholderResponse?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Price for the customer from getPriceForCustomer; like the other prices, it is a Java
		/// Double that may be null.
		/// </summary>
		public unsafe global::Java.Lang.Double? PriceForCustomer {
			[global::Android.Runtime.RegisterAttribute ("getPriceForCustomer", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getPriceForCustomer.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls getProduct and wraps the result as a ProductResponse peer, or returns null.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse? Product {
			[global::Android.Runtime.RegisterAttribute ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;", "")]
			get {
				const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetObject take over and release the returned local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
