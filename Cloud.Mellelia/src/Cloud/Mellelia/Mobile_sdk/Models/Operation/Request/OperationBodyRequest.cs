/*
 * Represents the Java class OperationBodyRequest as a .NET peer object, so managed code can build
 * one and read its fields through JNI. Each of the three public constructors turns its managed
 * arguments into a JNI argument array in the exact order of a Java constructor signature. It then
 * creates the Java object, binds its handle to this peer, and releases the temporary references it
 * made. The getters and the two plain methods call a Java method by name and signature, then wrap
 * the returned reference as a managed object, list or string. Every member reaches Java through
 * the one static _members descriptor, which ties the JNI class name to this managed type.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	/// <summary>
	/// The Register attribute maps this managed type to the Java class by its JNI name.
	/// DoNotGenerateAcw=true marks the type as a binding of an existing Java class, so no Java
	/// callable wrapper is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/OperationBodyRequest", DoNotGenerateAcw=true)]
	public class OperationBodyRequest : global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.OperationBodyRequestBase
	{

		/// <summary>
		/// Gives the JNI handle of the Java class object that _members resolved. It is for internal
		/// callers that need the raw class reference rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class the same _members descriptor that every constructor and getter here
		/// uses. The Java.Lang.Object machinery then works against this class's JNI name rather
		/// than the base class's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class to the base class. It reads from _members, so it
		/// always agrees with the Register name on the class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type that pairs with the Java class above. It also comes from
		/// _members, so the class and type handed to the base stay matched.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists and creates no new one. The runtime uses this
		/// constructor when a JNI reference must be turned into an OperationBodyRequest. The
		/// transfer value says whether the peer takes over that reference or leaves it with the
		/// caller.
		/// </summary>
		protected OperationBodyRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Builds a Java object from 15 arguments, with productList as a single
		/// CatalogProductListRequest in slot 3. Any argument may be null. The descriptor string
		/// here must equal the ones passed to StartCreateInstance and FinishCreateInstance below,
		/// and it must match the Java constructor's real parameter list, or JNI finds no such
		/// constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CatalogProductListRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", "")]
		public unsafe OperationBodyRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? customerAction, string? pointOfContact, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? addProductToList, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CatalogProductListRequest? productList, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest?>? segmentations, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? customer, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.OrderRequest? order, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest? discountCard, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? referencedCustomer, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? removeProductFromList, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? setProductCountInList, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest? promoCode, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductCategoryRequest? viewProductCategory, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductRequest? viewProductRequest, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RecommendationRequest? recommendation)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed a zero handle, so Handle is non-zero only when a Java object
			// has already been bound to this peer during construction. Returning then avoids
			// creating a second Java instance for the same peer.
			if (Handle != IntPtr.Zero)
				return;

			// pointOfContact is the one string argument. A .NET string has no JNI handle of its
			// own, so it gets a separate Java string held as a local reference, which the finally
			// block deletes.
			IntPtr native_pointOfContact = JNIEnv.NewString (pointOfContact);
			// The managed list of SegmentationRequest items becomes a java.util.List local
			// reference for slot 4, matching the Ljava/util/List; entry in the signature. The
			// finally block deletes this reference as well.
			IntPtr native_segmentations = JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest>.ToLocalJniHandle (segmentations);
			// Everything from here on runs under try, so the finally releases the local references
			// and keeps the arguments alive even if creation throws.
			try {
				// The argument array lives on the stack and holds exactly one slot per parameter
				// in the signature, 15 here. JNI matches arguments by position, not by name, so
				// each slot index must equal the parameter's position in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				// Each object argument is cast to Java.Lang.Object only to read its Handle. A null
				// argument stores IntPtr.Zero, which Java receives as null, so callers may leave
				// any part of the body unset. The handle is borrowed from the argument's peer
				// rather than a new reference, which is why the finally keeps the peer alive
				// instead of deleting anything.
				__args [0] = new JniArgumentValue ((customerAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customerAction).Handle);
				__args [1] = new JniArgumentValue (native_pointOfContact);
				__args [2] = new JniArgumentValue ((addProductToList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) addProductToList).Handle);
				// Example: in this constructor productList takes slot 3, matching the fourth
				// descriptor entry, CatalogProductListRequest. The third constructor below instead
				// puts a list of items in slot 10.
				__args [3] = new JniArgumentValue ((productList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productList).Handle);
				__args [4] = new JniArgumentValue (native_segmentations);
				__args [5] = new JniArgumentValue ((customer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customer).Handle);
				__args [6] = new JniArgumentValue ((order == null) ? IntPtr.Zero : ((global::Java.Lang.Object) order).Handle);
				__args [7] = new JniArgumentValue ((discountCard == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountCard).Handle);
				// customer and referencedCustomer share the CustomerRequest type. Swapping slots 5
				// and 8 would still pass JNI's type checks, yet Java would get the two customers
				// in reverse order. The same holds for the ProductListItemRequest slots 2, 9 and
				// 10.
				__args [8] = new JniArgumentValue ((referencedCustomer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) referencedCustomer).Handle);
				__args [9] = new JniArgumentValue ((removeProductFromList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) removeProductFromList).Handle);
				__args [10] = new JniArgumentValue ((setProductCountInList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) setProductCountInList).Handle);
				__args [11] = new JniArgumentValue ((promoCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promoCode).Handle);
				__args [12] = new JniArgumentValue ((viewProductCategory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProductCategory).Handle);
				__args [13] = new JniArgumentValue ((viewProductRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProductRequest).Handle);
				__args [14] = new JniArgumentValue ((recommendation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) recommendation).Handle);
				// StartCreateInstance receives the runtime type of this rather than
				// OperationBodyRequest, so a managed subclass is created through its own Java
				// class. The result is a reference to the new Java object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CatalogProductListRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", this.GetType (), __args);
				// SetHandle binds that reference to this peer before FinishCreateInstance runs, so
				// the object already has its handle during the second step. TransferLocalRef lets
				// the peer take over the local reference, so nothing deletes it here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance completes creation with the same signature and argument
				// array. Start, SetHandle and Finish must stay in this order.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CatalogProductListRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", this, __args);
			} finally {
				// Only the two local references made above are deleted. The argument handles
				// belong to their peers and are left alone.
				JNIEnv.DeleteLocalRef (native_pointOfContact);
				JNIEnv.DeleteLocalRef (native_segmentations);
				// GC.KeepAlive holds each argument peer reachable until creation is done.
				// Otherwise the collector could finalize one and free the handle stored in __args
				// while Java still uses it. pointOfContact needs no call because Java received the
				// separate string made by NewString.
				GC.KeepAlive (customerAction);
				GC.KeepAlive (addProductToList);
				GC.KeepAlive (productList);
				GC.KeepAlive (segmentations);
				GC.KeepAlive (customer);
				GC.KeepAlive (order);
				GC.KeepAlive (discountCard);
				GC.KeepAlive (referencedCustomer);
				GC.KeepAlive (removeProductFromList);
				GC.KeepAlive (setProductCountInList);
				GC.KeepAlive (promoCode);
				GC.KeepAlive (viewProductCategory);
				GC.KeepAlive (viewProductRequest);
				GC.KeepAlive (recommendation);
			}
		}

		/// <summary>
		/// Follows the same creation path as the constructor above but takes 14 arguments. It has
		/// no productList parameter, so segmentations moves to slot 3 and every later slot shifts
		/// down by one. The signature drops the CatalogProductListRequest entry to match, so the
		/// descriptor string, the array size and the slot numbers must change together.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", "")]
		public unsafe OperationBodyRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? customerAction, string? pointOfContact, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? addProductToList, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest?>? segmentations, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? customer, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.OrderRequest? order, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest? discountCard, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? referencedCustomer, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? removeProductFromList, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? setProductCountInList, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest? promoCode, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductCategoryRequest? viewProductCategory, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductRequest? viewProductRequest, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RecommendationRequest? recommendation)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_pointOfContact = JNIEnv.NewString (pointOfContact);
			IntPtr native_segmentations = JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest>.ToLocalJniHandle (segmentations);
			try {
				// Size 14 equals the parameter count of this signature. Writing __args[14] here
				// would run past the stack buffer.
				JniArgumentValue* __args = stackalloc JniArgumentValue [14];
				__args [0] = new JniArgumentValue ((customerAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customerAction).Handle);
				__args [1] = new JniArgumentValue (native_pointOfContact);
				__args [2] = new JniArgumentValue ((addProductToList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) addProductToList).Handle);
				// Worked shift: customer sits at slot 4 here but at slot 5 in the 15-argument
				// constructor, because productList is absent.
				__args [3] = new JniArgumentValue (native_segmentations);
				__args [4] = new JniArgumentValue ((customer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customer).Handle);
				__args [5] = new JniArgumentValue ((order == null) ? IntPtr.Zero : ((global::Java.Lang.Object) order).Handle);
				__args [6] = new JniArgumentValue ((discountCard == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountCard).Handle);
				__args [7] = new JniArgumentValue ((referencedCustomer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) referencedCustomer).Handle);
				__args [8] = new JniArgumentValue ((removeProductFromList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) removeProductFromList).Handle);
				__args [9] = new JniArgumentValue ((setProductCountInList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) setProductCountInList).Handle);
				__args [10] = new JniArgumentValue ((promoCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promoCode).Handle);
				__args [11] = new JniArgumentValue ((viewProductCategory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProductCategory).Handle);
				__args [12] = new JniArgumentValue ((viewProductRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProductRequest).Handle);
				__args [13] = new JniArgumentValue ((recommendation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) recommendation).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The FinishCreateInstance descriptor is identical to the one given to
				// StartCreateInstance. It has no CatalogProductListRequest entry, so both calls
				// reach the same 14-parameter Java constructor.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_pointOfContact);
				// As in the first constructor, two temporary references exist here, the Java
				// string and the segmentation list, and both are released whether or not creation
				// succeeded.
				JNIEnv.DeleteLocalRef (native_segmentations);
				GC.KeepAlive (customerAction);
				GC.KeepAlive (addProductToList);
				GC.KeepAlive (segmentations);
				GC.KeepAlive (customer);
				GC.KeepAlive (order);
				GC.KeepAlive (discountCard);
				GC.KeepAlive (referencedCustomer);
				GC.KeepAlive (removeProductFromList);
				GC.KeepAlive (setProductCountInList);
				GC.KeepAlive (promoCode);
				GC.KeepAlive (viewProductCategory);
				GC.KeepAlive (viewProductRequest);
				GC.KeepAlive (recommendation);
			}
		}

		/// <summary>
		/// A third 15-argument form, where productList is a list of ProductListItemRequest items
		/// rather than one CatalogProductListRequest. The list goes in slot 10, after
		/// setProductCountInList and before promoCode, so the descriptor holds Ljava/util/List;
		/// twice, at positions 3 and 10. The two lists are told apart only by position.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", "")]
		public unsafe OperationBodyRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? customerAction, string? pointOfContact, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? addProductToList, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest?>? segmentations, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? customer, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.OrderRequest? order, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest? discountCard, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? referencedCustomer, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? removeProductFromList, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? setProductCountInList, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest?>? productList, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest? promoCode, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductCategoryRequest? viewProductCategory, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductRequest? viewProductRequest, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RecommendationRequest? recommendation)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_pointOfContact = JNIEnv.NewString (pointOfContact);
			IntPtr native_segmentations = JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest>.ToLocalJniHandle (segmentations);
			// The item list gets its own java.util.List local reference, making three temporaries
			// in this constructor. All three are deleted in the finally block.
			IntPtr native_productList = JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest>.ToLocalJniHandle (productList);
			try {
				// The size is 15, the same as in the first constructor, but the slots differ. Here
				// slot 3 is segmentations and slot 10 is the item list.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				__args [0] = new JniArgumentValue ((customerAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customerAction).Handle);
				__args [1] = new JniArgumentValue (native_pointOfContact);
				__args [2] = new JniArgumentValue ((addProductToList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) addProductToList).Handle);
				__args [3] = new JniArgumentValue (native_segmentations);
				__args [4] = new JniArgumentValue ((customer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customer).Handle);
				__args [5] = new JniArgumentValue ((order == null) ? IntPtr.Zero : ((global::Java.Lang.Object) order).Handle);
				__args [6] = new JniArgumentValue ((discountCard == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountCard).Handle);
				__args [7] = new JniArgumentValue ((referencedCustomer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) referencedCustomer).Handle);
				__args [8] = new JniArgumentValue ((removeProductFromList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) removeProductFromList).Handle);
				__args [9] = new JniArgumentValue ((setProductCountInList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) setProductCountInList).Handle);
				// The item list goes to slot 10. Putting it in slot 3 would still pass JNI's type
				// check, since both are java.util.List, but Java would read the items as
				// segmentations.
				__args [10] = new JniArgumentValue (native_productList);
				__args [11] = new JniArgumentValue ((promoCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promoCode).Handle);
				__args [12] = new JniArgumentValue ((viewProductCategory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProductCategory).Handle);
				__args [13] = new JniArgumentValue ((viewProductRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProductRequest).Handle);
				__args [14] = new JniArgumentValue ((recommendation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) recommendation).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_pointOfContact);
				JNIEnv.DeleteLocalRef (native_segmentations);
				// This third delete is the one cleanup step the other two constructors do not
				// need.
				JNIEnv.DeleteLocalRef (native_productList);
				GC.KeepAlive (customerAction);
				GC.KeepAlive (addProductToList);
				GC.KeepAlive (segmentations);
				GC.KeepAlive (customer);
				GC.KeepAlive (order);
				GC.KeepAlive (discountCard);
				GC.KeepAlive (referencedCustomer);
				GC.KeepAlive (removeProductFromList);
				GC.KeepAlive (setProductCountInList);
				// productList is a managed list converted to a Java list above. Keeping it alive
				// here matches the other arguments and holds it until creation has finished.
				GC.KeepAlive (productList);
				GC.KeepAlive (promoCode);
				GC.KeepAlive (viewProductCategory);
				GC.KeepAlive (viewProductRequest);
				GC.KeepAlive (recommendation);
			}
		}

		/// <summary>
		/// The single peer-members descriptor for the class, keyed by the JNI class name and this
		/// managed type. Every constructor and getter resolves Java methods through it using name
		/// and signature strings, so those strings must match the Java class exactly. As a static
		/// readonly field it is set when the type is initialized, before any constructor body runs,
		/// even though it is declared after the constructors.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/OperationBodyRequest", typeof (OperationBodyRequest));

		/// <summary>
		/// Reads the product-list item stored for adding. Like every getter here, it calls the Java
		/// method non-virtually, so this class's Java implementation runs even on a Java subclass
		/// that overrides it.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? AddProductToList {
			[global::Android.Runtime.Register ("getAddProductToList", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;", "")]
			get {
				// The call key is the Java method name, a dot, then its JNI signature. GetObject
				// wraps the returned local reference, and TransferLocalRef means the result takes
				// that reference over, so no separate delete is needed.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAddProductToList.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Customer and ReferencedCustomer have the same return type, so only the Java getter name
		/// in the key tells them apart. Mixing up the two strings would still compile and run, but
		/// it would return the other customer.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? Customer {
			[global::Android.Runtime.Register ("getCustomer", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCustomer.()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the customer action part of the body through the same non-virtual call and
		/// GetObject wrapping as the other object getters.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? CustomerAction {
			[global::Android.Runtime.Register ("getCustomerAction", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCustomerAction.()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each read crosses into Java through JNI. A caller that reads the same field many times
		/// can keep the result in a local variable instead of calling the getter again.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest? DiscountCard {
			[global::Android.Runtime.Register ("getDiscountCard", "()Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDiscountCard.()Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The getter signature must name OrderRequest, the same type the constructors pass for
		/// order. A different return descriptor would make the JNI lookup fail at the first read.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.OrderRequest? Order {
			[global::Android.Runtime.Register ("getOrder", "()Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.OrderRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getOrder.()Lcloud/mellelia/mobile_sdk/models/operation/request/OrderRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Unlike the object getters, this one returns a Java string rather than a peer type.
		/// </summary>
		public unsafe string? PointOfContact {
			[global::Android.Runtime.Register ("getPointOfContact", "()Ljava/lang/String;", "")]
			get {
				// JNIEnv.GetString turns the Java string into a .NET string. Under
				// TransferLocalRef it also takes over the local reference, so the reference is not
				// left behind after each read.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPointOfContact.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the promo code part through the shared object-getter pattern; the key string and
		/// the generic type argument must name the same Java class.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest? PromoCode {
			[global::Android.Runtime.Register ("getPromoCode", "()Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PromoCodeRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPromoCode.()Lcloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the recommendation part; it follows the same non-virtual JNI call and reference
		/// hand-over as the getters above.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RecommendationRequest? Recommendation {
			[global::Android.Runtime.Register ("getRecommendation", "()Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.RecommendationRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRecommendation.()Lcloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the second CustomerRequest getter. Its key differs from Customer only in the
		/// method name.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest? ReferencedCustomer {
			[global::Android.Runtime.Register ("getReferencedCustomer", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getReferencedCustomer.()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The three ProductListItemRequest getters, for add, remove and set-count, return the same
		/// type from different Java methods. Only the getter name in each key tells the three reads
		/// apart.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? RemoveProductFromList {
			[global::Android.Runtime.Register ("getRemoveProductFromList", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRemoveProductFromList.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the segmentations as a managed IList of SegmentationRequest instead of a single
		/// peer object.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest?>? Segmentations {
			[global::Android.Runtime.Register ("getSegmentations", "()Ljava/util/List;", "")]
			get {
				// JavaList.FromJniHandle wraps the returned java.util.List as an IList, and under
				// TransferLocalRef it takes over the local reference.
				return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SegmentationRequest>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSegmentations.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This key must say getSetProductCountInList. Reusing the add or remove key would still
		/// type-check, because all three return ProductListItemRequest.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest? SetProductCountInList {
			[global::Android.Runtime.Register ("getSetProductCountInList", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSetProductCountInList.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductListItemRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the viewed product category part through the same non-virtual object call.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductCategoryRequest? ViewProductCategory {
			[global::Android.Runtime.Register ("getViewProductCategory", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductCategoryRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getViewProductCategory.()Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The property carries the Java getter's full name, ViewProductRequest, which matches the
		/// viewProductRequest constructor parameter rather than the shorter style of
		/// ViewProductCategory.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductRequest? ViewProductRequest {
			[global::Android.Runtime.Register ("getViewProductRequest", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ViewProductRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getViewProductRequest.()Lcloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java names this accessor productList, without a get prefix, so it is bound as a method
		/// rather than a property. It returns the single CatalogProductListRequest type that the
		/// first constructor accepts in slot 3.
		/// </summary>
		[global::Android.Runtime.Register ("productList", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CatalogProductListRequest;", "")]
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CatalogProductListRequest? ProductList ()
		{
			return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CatalogProductListRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("productList.()Lcloud/mellelia/mobile_sdk/models/operation/request/CatalogProductListRequest;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// This is also bound as a method because the Java name lacks a get prefix. Its element
		/// type, ProductListItemRequest, is the same as that of the list the third constructor
		/// takes in slot 10.
		/// </summary>
		[global::Android.Runtime.Register ("productListItems", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest?>? ProductListItems ()
		{
			// FromJniHandle turns the returned java.util.List into an IList of items, and the
			// local reference passes to it under TransferLocalRef.
			return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductListItemRequest>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("productListItems.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
