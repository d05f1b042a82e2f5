/*
 * Wraps Java classes from the operation-response model package as .NET types so that C# code can
 * build and read them through JNI. These types are an operation response with customer, offers,
 * balances and similar parts, its abstract base, a fallback wrapper for that base, a period-type
 * enum and a personal-offer item. Each class keeps a static JniPeerMembers table tied to one JNI
 * class name, and every constructor, getter and static lookup resolves its Java member through
 * that table by name and signature. Constructors create a Java object only when no handle is set
 * yet. Getters call the Java method and wrap the returned local reference, and the wrapper then
 * owns that reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
  /// <summary>
  /// Managed peer for the Java OperationResponse class. Its fields live on the Java side, so every
  /// property read makes a JNI call rather than reading cached managed state.
  /// </summary>
  [global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/OperationResponse", DoNotGenerateAcw=true)]
  public class OperationResponse : global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.OperationResponseBase {
    /// <summary>
    /// Member lookup table for this class, built once per type. Every JNI call below passes a
    /// "name.signature" string to it, so each string must match the Java declaration exactly or the
    /// lookup fails at run time.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/OperationResponse", typeof (OperationResponse));

    /// <summary>
    /// Raw JNI handle of the Java class, taken from the shared lookup table. The new modifier hides
    /// the member of the same name inherited from the base wrapper, so each type reports its own
    /// Java class.
    /// </summary>
    internal new static IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    /// <summary>
    /// Hands the base Java.Lang.Object this type's own lookup table, so inherited machinery
    /// resolves members against OperationResponse rather than against the base class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members; }
    }

    /// <summary>
    /// Reports this binding's Java class to the runtime so it can tell a direct OperationResponse
    /// from a managed subclass of it.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override IntPtr ThresholdClass {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    /// <summary>
    /// Managed counterpart of ThresholdClass, and it must name the same binding type as the Java
    /// class above.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override global::System.Type ThresholdType {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Wraps an existing Java object instead of creating one, for example when a Java reference has
    /// to be surfaced as this type. The transfer flag says whether the wrapper takes over the given
    /// reference or leaves it to the caller.
    /// </summary>
    protected OperationResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// Creates a new Java OperationResponse through its no-argument constructor. The base is called
    /// with a zero handle, so no Java object exists until the steps below run.
    /// </summary>
    [global::Android.Runtime.Register (".ctor", "()V", "")]
    public unsafe OperationResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A handle is already set when the runtime builds this managed peer for a Java object that
      // already exists. Returning early stops a second Java instance from being created for the
      // same peer.
      if (Handle != IntPtr.Zero)
        return;

      // Creation is split into start and finish. When GetType() is this class, start builds the
      // whole object. When GetType() is a managed subclass, start only allocates the subclass's
      // Java object, and finish then runs this constructor on it.
      var __id = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
      // Binds the new Java object to this wrapper before the finish step. TransferLocalRef makes
      // the wrapper take over the local reference so it is not leaked.
      SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
      // Must follow SetHandle, because the finish step runs the Java constructor on the handle
      // that was just stored.
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    /// <summary>
    /// Builds a populated Java OperationResponse. The managed lists and string are turned into
    /// temporary Java local references, and the wrapped objects pass their existing handles
    /// straight through. The argument order must match the JNI signature exactly: status, customer,
    /// product list, recommendations, segmentations, promo code, personal offers, balances,
    /// discount cards, promo actions, then retail order statistics.
    /// </summary>
    [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/CustomerResponse;Ljava/lang/Object;Ljava/util/List;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/response/PromoCodeResponse;Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/response/RetailOrderStatisticsResponse;)V", "")]
    public unsafe OperationResponse (string? status, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CustomerResponse? customer, global::Java.Lang.Object? productList, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.RecommendationResponse>? recommendations, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CustomerSegmentationResponse>? customerSegmentations, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromoCodeResponse? promoCode, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PersonalOfferItemResponse>? personalOffers, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceResponse>? balances, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountCardResponse>? discountCards, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromoActionResponse>? promoActions, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.RetailOrderStatisticsResponse? retailOrderStatistics) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // Same early exit as the default constructor. On this path none of the arguments are
      // converted or used.
      if (Handle != IntPtr.Zero)
        return;

      // Turns the managed string into a Java string local reference. That reference is deleted in
      // the finally block once the constructor call has returned.
      IntPtr native_status = global::Android.Runtime.JNIEnv.NewString (status);
      // Each IList argument is turned into a Java list local reference before the try block. All
      // six are released in the finally block, so the Java object must have taken what it needs
      // during the constructor call.
      IntPtr native_recommendations = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.RecommendationResponse>.ToLocalJniHandle (recommendations);
      IntPtr native_customerSegmentations = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CustomerSegmentationResponse>.ToLocalJniHandle (customerSegmentations);
      IntPtr native_personalOffers = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PersonalOfferItemResponse>.ToLocalJniHandle (personalOffers);
      IntPtr native_balances = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceResponse>.ToLocalJniHandle (balances);
      IntPtr native_discountCards = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountCardResponse>.ToLocalJniHandle (discountCards);
      IntPtr native_promoActions = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromoActionResponse>.ToLocalJniHandle (promoActions);
      // The try/finally makes sure the temporary local references are deleted and the wrapped
      // arguments stay reachable even if the Java constructor throws.
      try {
        // Eleven slots on the stack, one per parameter in the JNI signature. Slot i must hold
        // parameter i, because JNI matches arguments by position, not by type.
        JniArgumentValue* __args = stackalloc JniArgumentValue [11];
        __args [0] = new JniArgumentValue (native_status);
        // Wrapped Java objects need no conversion. Their existing handle is passed, and null
        // becomes a zero handle, which Java sees as null.
        __args [1] = new JniArgumentValue ((customer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customer).Handle);
        // productList is typed as a plain Java.Lang.Object to match the java.lang.Object slot in
        // the signature, so any wrapped Java object is accepted here.
        __args [2] = new JniArgumentValue ((productList == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productList).Handle);
        __args [3] = new JniArgumentValue (native_recommendations);
        __args [4] = new JniArgumentValue (native_customerSegmentations);
        __args [5] = new JniArgumentValue ((promoCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) promoCode).Handle);
        __args [6] = new JniArgumentValue (native_personalOffers);
        __args [7] = new JniArgumentValue (native_balances);
        __args [8] = new JniArgumentValue (native_discountCards);
        __args [9] = new JniArgumentValue (native_promoActions);
        __args [10] = new JniArgumentValue ((retailOrderStatistics == null) ? IntPtr.Zero : ((global::Java.Lang.Object) retailOrderStatistics).Handle);
        // The full signature string picks the eleven-argument Java constructor out of the
        // overloads. The same string must be given to StartCreateInstance and to
        // FinishCreateInstance.
        var __id = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/CustomerResponse;Ljava/lang/Object;Ljava/util/List;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/response/PromoCodeResponse;Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/response/RetailOrderStatisticsResponse;)V", this.GetType (), __args);
        SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/CustomerResponse;Ljava/lang/Object;Ljava/util/List;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/response/PromoCodeResponse;Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;Lcloud/mellelia/mobile_sdk/models/operation/response/RetailOrderStatisticsResponse;)V", this, __args);
      } finally {
        // Releases the local references made above, whether or not creation succeeded. Local
        // references are a limited resource on the calling thread, so leaving them would build up
        // across calls.
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_status);
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_recommendations);
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_customerSegmentations);
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_personalOffers);
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_balances);
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_discountCards);
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_promoActions);
        // Keeps each managed wrapper alive until the JNI call has finished. Otherwise the garbage
        // collector could collect a wrapper whose handle was already copied into the argument
        // slots, and release that handle during the call.
        GC.KeepAlive (customer);
        GC.KeepAlive (productList);
        GC.KeepAlive (recommendations);
        GC.KeepAlive (customerSegmentations);
        GC.KeepAlive (promoCode);
        GC.KeepAlive (personalOffers);
        GC.KeepAlive (balances);
        GC.KeepAlive (discountCards);
        GC.KeepAlive (promoActions);
        GC.KeepAlive (retailOrderStatistics);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getBalances' and count(parameter)=0]"
    public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceResponse> Balances {
      // Calls the Java getter and exposes the result as an IList of BalanceResponse. The same
      // invoke-then-wrap pattern is used by every list property in this class.
      [Register ("getBalances", "()Ljava/util/List;", "")]
      get {
        const string __id = "getBalances.()Ljava/util/List;";
        // The call is nonvirtual, so the getter implemented in this Java class runs directly, even
        // when the Java object is of a subclass that overrides it.
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Wraps the returned Java list as a managed IList. TransferLocalRef makes the wrapper the
        // owner of the local reference from the call, so it is freed when no longer needed.
        return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getCustomer' and count(parameter)=0]"
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CustomerResponse? Customer {
      [Register ("getCustomer", "()Lcloud/mellelia/mobile_sdk/models/operation/response/CustomerResponse;", "")]
      get {
        const string __id = "getCustomer.()Lcloud/mellelia/mobile_sdk/models/operation/response/CustomerResponse;";
        // Same nonvirtual call as Balances, but the result is a single object rather than a list.
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // GetObject wraps the returned handle as a CustomerResponse. The nullable return type lets
        // a Java null pass through to the caller as null.
        return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CustomerResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getCustomerSegmentations' and count(parameter)=0]"
    public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CustomerSegmentationResponse> CustomerSegmentations {
      [Register ("getCustomerSegmentations", "()Ljava/util/List;", "")]
      get {
        const string __id = "getCustomerSegmentations.()Ljava/util/List;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Wraps the segmentation list exactly as Balances wraps its list, including the transfer
        // of the local reference.
        return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CustomerSegmentationResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getDiscountCards' and count(parameter)=0]"
    public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountCardResponse> DiscountCards {
      [Register ("getDiscountCards", "()Ljava/util/List;", "")]
      get {
        const string __id = "getDiscountCards.()Ljava/util/List;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Discount cards follow the same list-wrapping path. The element type given to JavaList
        // must match the Java list's contents for the casts to succeed.
        return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountCardResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getPersonalOffers' and count(parameter)=0]"
    public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PersonalOfferItemResponse> PersonalOffers {
      [Register ("getPersonalOffers", "()Ljava/util/List;", "")]
      get {
        const string __id = "getPersonalOffers.()Ljava/util/List;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Personal offers come back as a list of PersonalOfferItemResponse, the class defined at
        // the end of this file.
        return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PersonalOfferItemResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getPromoActions' and count(parameter)=0]"
    public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromoActionResponse> PromoActions {
      [Register ("getPromoActions", "()Ljava/util/List;", "")]
      get {
        const string __id = "getPromoActions.()Ljava/util/List;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // The promo-action list is wrapped in the same way as the other list getters.
        return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromoActionResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getPromoCode' and count(parameter)=0]"
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromoCodeResponse? PromoCode {
      [Register ("getPromoCode", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PromoCodeResponse;", "")]
      get {
        const string __id = "getPromoCode.()Lcloud/mellelia/mobile_sdk/models/operation/response/PromoCodeResponse;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // A single nullable object, handled like Customer.
        return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromoCodeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getRecommendations' and count(parameter)=0]"
    public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.RecommendationResponse> Recommendations {
      [Register ("getRecommendations", "()Ljava/util/List;", "")]
      get {
        const string __id = "getRecommendations.()Ljava/util/List;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Recommendations use the same list conversion that the constructor used in the opposite
        // direction.
        return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.RecommendationResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='getRetailOrderStatistics' and count(parameter)=0]"
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.RetailOrderStatisticsResponse? RetailOrderStatistics {
      [Register ("getRetailOrderStatistics", "()Lcloud/mellelia/mobile_sdk/models/operation/response/RetailOrderStatisticsResponse;", "")]
      get {
        const string __id = "getRetailOrderStatistics.()Lcloud/mellelia/mobile_sdk/models/operation/response/RetailOrderStatisticsResponse;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Retail order statistics come back as one nullable wrapped object.
        return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.RetailOrderStatisticsResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='catalogProductList' and count(parameter)=0]"
    [Register ("catalogProductList", "()Lcloud/mellelia/mobile_sdk/models/operation/response/CatalogProductListResponse;", "")]
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CatalogProductListResponse CatalogProductList ()
    {
      // Exposed as a method rather than a property because the Java member is not a get-prefixed
      // getter. It returns a CatalogProductListResponse, which is typed apart from the plain
      // Object passed to the constructor's productList argument.
      const string __id = "catalogProductList.()Lcloud/mellelia/mobile_sdk/models/operation/response/CatalogProductListResponse;";
      var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
      // The result is wrapped with GetObject and takes over the local reference, like the
      // single-object getters above.
      return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CatalogProductListResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='OperationResponse']/method[@name='productListItems' and count(parameter)=0]"
    [Register ("productListItems", "()Ljava/util/List;", "")]
    public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductListItemResponse> ProductListItems ()
    {
      // Another non-getter Java method. It returns a list that is wrapped as
      // ProductListItemResponse elements.
      const string __id = "productListItems.()Ljava/util/List;";
      var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
      // The list is wrapped with JavaList and owns the returned local reference, like the property
      // getters.
      return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductListItemResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
    }

  }

  /// <summary>
  /// Abstract managed peer for the Java OperationResponseBase. It sits between OperationResponse
  /// and the internal base type, and its only data input here is a status string.
  /// </summary>
  [global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/OperationResponseBase", DoNotGenerateAcw=true)]
  public abstract class OperationResponseBase : global::Cloud.Mellelia.Mobile_sdk.Models.Operation.OperationResponseBaseInternal {
    /// <summary>
    /// This lookup table is separate from the subclass's table because it names
    /// OperationResponseBase, so the constructors below resolve against the base Java class.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/OperationResponseBase", typeof (OperationResponseBase));

    internal new static IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override IntPtr ThresholdClass {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override global::System.Type ThresholdType {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Wraps an existing Java reference. OperationResponse's own handle constructor chains through
    /// this one.
    /// </summary>
    protected OperationResponseBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// Runs the base class's no-argument Java constructor. Because the class is abstract, GetType()
    /// is always a subclass here, so the start/finish split lets that subclass's Java object be
    /// allocated first.
    /// </summary>
    [global::Android.Runtime.Register (".ctor", "()V", "")]
    public unsafe OperationResponseBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      if (Handle != IntPtr.Zero)
        return;

      var __id = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
      SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    /// <summary>
    /// Creates the Java object with only a status string, using the one-argument Java constructor.
    /// </summary>
    [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
    public unsafe OperationResponseBase (string? status) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      if (Handle != IntPtr.Zero)
        return;

      // The string becomes a Java local reference that lives only for this call. The finally block
      // deletes it even when construction throws.
      IntPtr native_status = global::Android.Runtime.JNIEnv.NewString (status);
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_status);
        var __id = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
        SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
      } finally {
        // No GC.KeepAlive is needed here, because the only argument is a newly created Java string
        // and not a managed wrapper.
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_status);
      }
    }
  }

  [global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/OperationResponseBase", DoNotGenerateAcw=true)]
  internal class OperationResponseBaseInvoker : global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.OperationResponseBase {
    /// <summary>
    /// Uses the same Java class name but its own managed type, so ManagedPeerType reports the
    /// invoker. ThresholdClass is inherited from the abstract base.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/OperationResponseBase", typeof (OperationResponseBaseInvoker));

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override global::System.Type ThresholdType {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Only wraps existing handles. It has no constructor that creates a new Java object.
    /// </summary>
    public OperationResponseBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
  }

  /// <summary>
  /// Managed view of a Java enum with three constants. Each constant is read from a Java static
  /// field when accessed, so the values are not stored in managed memory.
  /// </summary>
  [global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PeriodType", DoNotGenerateAcw=true)]
  public sealed class PeriodType : global::Java.Lang.Enum {

    [global::Android.Runtime.Register ("FIXED_DAYS")]
    public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType FixedDays {
      get {
        // Reads the static field named in the string each time the property is read, and wraps the
        // returned local reference. The field string must give both the constant's name and the
        // enum type descriptor.
        return GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType> (_members.StaticFields.GetObjectValue ("FIXED_DAYS.Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [global::Android.Runtime.Register ("FIXED_MONTHS")]
    public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType FixedMonths {
      get {
        return GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType> (_members.StaticFields.GetObjectValue ("FIXED_MONTHS.Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    [global::Android.Runtime.Register ("FIXED_WEEKS")]
    public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType FixedWeeks {
      get {
        return GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType> (_members.StaticFields.GetObjectValue ("FIXED_WEEKS.Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;").Handle, JniHandleOwnership.TransferLocalRef);
      }
    }
    /// <summary>
    /// Declared after the static properties above, but static field initializers run before any
    /// static member is first used, so the properties always see an initialized table.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PeriodType", typeof (PeriodType));

    internal static new IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override IntPtr ThresholdClass {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override global::System.Type ThresholdType {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Internal because enum instances come only from Java, through the static fields, ValueOf or
    /// Values, and never from new managed construction.
    /// </summary>
    internal PeriodType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PeriodType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
    [Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;", "")]
    public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType? ValueOf (string? value)
    {
      // Converts the name to a Java string for the static valueOf call. Java's Enum.valueOf throws
      // for a name that matches no constant, for example "FIXED_YEARS", and that throw reaches the
      // caller.
      IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (native_value);
        // A static method call, so no instance handle is involved. Only the class resolved by the
        // lookup table is used.
        var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;", __args);
        // Wraps the returned constant. The wrapper takes over the local reference from the call.
        return GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      } finally {
        // The name string is deleted whether valueOf returned or threw.
        global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PeriodType']/method[@name='values' and count(parameter)=0]"
    [Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;", "")]
    public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType[] Values ()
    {
      // Calls Java values() and converts the returned Java array into a managed PeriodType array.
      // Each call makes a new array, so changing it does not affect the constants.
      return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PeriodType));
    }

  }

  /// <summary>
  /// Managed peer for a single personal offer, which holds a product, a benefit and a start and end
  /// time. The DateTime type here is the package's own class, not System.DateTime, which is why it
  /// is always written fully qualified even though System is imported.
  /// </summary>
  [global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PersonalOfferItemResponse", DoNotGenerateAcw=true)]
  public class PersonalOfferItemResponse : global::Java.Lang.Object {
    static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PersonalOfferItemResponse", typeof (PersonalOfferItemResponse));

    internal new static IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override IntPtr ThresholdClass {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Security", "CA1420:UnsafeDllImport", Justification="We're looking up functions that are going to be bound to native function pointers. There are no security implications.")]
    protected override global::System.Type ThresholdType {
      [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
      get { return _members.ManagedPeerType; }
    }

    protected PersonalOfferItemResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    [global::Android.Runtime.Register (".ctor", "()V", "")]
    public unsafe PersonalOfferItemResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      if (Handle != IntPtr.Zero)
        return;

      var __id = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
      SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    /// <summary>
    /// Builds the Java object from four wrapped objects in signature order: product, benefit, start
    /// time, end time. No temporary Java references are created, so the finally block has nothing
    /// to delete.
    /// </summary>
    [global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/BenefitResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", "")]
    public unsafe PersonalOfferItemResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse product, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BenefitResponse benefit, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime startDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime endDateTimeUtc) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      if (Handle != IntPtr.Zero)
        return;

      // The try block exists only so the KeepAlive calls in finally run even when construction
      // throws.
      try {
        JniArgumentValue* __args = stackalloc JniArgumentValue [4];
        // Null arguments become zero handles even though the parameters are not marked nullable,
        // so Java receives null in those positions.
        __args [0] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
        __args [1] = new JniArgumentValue ((benefit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) benefit).Handle);
        __args [2] = new JniArgumentValue ((startDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) startDateTimeUtc).Handle);
        __args [3] = new JniArgumentValue ((endDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) endDateTimeUtc).Handle);
        var __id = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/BenefitResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", this.GetType (), __args);
        SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
        _members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/BenefitResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", this, __args);
      } finally {
        // Keeps the four wrappers reachable until the Java constructor has returned, so their
        // handles stay valid throughout the call.
        GC.KeepAlive (product);
        GC.KeepAlive (benefit);
        GC.KeepAlive (startDateTimeUtc);
        GC.KeepAlive (endDateTimeUtc);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PersonalOfferItemResponse']/method[@name='getBenefit' and count(parameter)=0]"
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BenefitResponse Benefit {
      [Register ("getBenefit", "()Lcloud/mellelia/mobile_sdk/models/operation/response/BenefitResponse;", "")]
      get {
        const string __id = "getBenefit.()Lcloud/mellelia/mobile_sdk/models/operation/response/BenefitResponse;";
        // A nonvirtual call to the Java getter. The same invoke-then-wrap pattern serves all four
        // properties of this class.
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BenefitResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PersonalOfferItemResponse']/method[@name='getEndDateTimeUtc' and count(parameter)=0]"
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime EndDateTimeUtc {
      [Register ("getEndDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
      get {
        const string __id = "getEndDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // The returned handle is wrapped as the package's DateTime type. The wrapper takes over
        // the local reference.
        return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PersonalOfferItemResponse']/method[@name='getProduct' and count(parameter)=0]"
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse Product {
      [Register ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;", "")]
      get {
        const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/response/ProductResponse;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PersonalOfferItemResponse']/method[@name='getStartDateTimeUtc' and count(parameter)=0]"
    public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime StartDateTimeUtc {
      [Register ("getStartDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
      get {
        const string __id = "getStartDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

  }
}
