/*
 * Wraps a Java request object so managed Android code can create it and read its limit, area,
 * product category and product through JNI. One static member table ties this type to the Java
 * class by its JNI name, and every constructor and getter goes through it. Arguments go down as
 * raw JNI handles, the matching Java constructor or getter runs, and returned local references are
 * adopted into managed wrappers. Construction is a fixed sequence of StartCreateInstance,
 * SetHandle, FinishCreateInstance. The wrapper exposes no setters; its values are passed in
 * through the four-argument constructor.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='RecommendationRequest']"
	[global::Android.Runtime.Register("cloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest", DoNotGenerateAcw=true)]
	public class RecommendationRequest : global::Java.Lang.Object
	{
		/// <summary>
		/// Shared by all instances. It resolves the Java class from this name and looks up methods
		/// by the signature strings below, so a name or signature that does not match the Java
		/// class fails only when that member is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/RecommendationRequest", typeof (RecommendationRequest));

	/// <summary>
	/// Raw JNI class handle, for code in this assembly that needs the Java class rather than an
	/// instance.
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

		/// <summary>
		/// ThresholdClass and ThresholdType both point at this exact class and type, which the
		/// runtime uses to decide whether a call on an instance is bound here or belongs to a
		/// subclass.
		/// </summary>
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
		/// Used when a Java object already exists, for example one returned by a getter; transfer
		/// says whether this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected RecommendationRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RecommendationRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, for instance when the
			// runtime activates this peer, so no second Java instance is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// For this exact type, StartCreateInstance runs the Java constructor itself; for a
			// managed subclass it only allocates the object, and FinishCreateInstance runs the
			// constructor once SetHandle has bound the returned local reference to this wrapper.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Integer;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V", "")]
		public unsafe RecommendationRequest (global::Java.Lang.Integer? limit, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? area, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductCategoryRequest? productCategory, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? product) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/lang/Integer;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;)V";
			try {
				// One slot per Java parameter, in signature order, held on the stack only for the
				// duration of the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null argument becomes a null Java reference for that parameter, so passing
				// only limit = 10 sends 10 and three nulls.
				__args [0] = new JniArgumentValue ((limit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) limit).Handle);
				__args [1] = new JniArgumentValue ((area == null) ? IntPtr.Zero : ((global::Java.Lang.Object) area).Handle);
				__args [2] = new JniArgumentValue ((productCategory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productCategory).Handle);
				__args [3] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The argument slots hold bare handles the GC cannot see, so these calls keep the
				// managed wrappers, and with them their Java references, alive until the Java
				// constructor has returned.
				GC.KeepAlive (limit);
				GC.KeepAlive (area);
				GC.KeepAlive (productCategory);
				GC.KeepAlive (product);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? Area {
			[global::Android.Runtime.Register ("getArea", "()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;", "")]
			get {
				const string __id = "getArea.()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;";
				// Each read calls the Java getter non-virtually and adopts the returned local
				// reference; a Java null comes back as null, and nothing is cached on the managed
				// side, so every read crosses JNI again.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Java.Lang.Integer? Limit {
			[global::Android.Runtime.Register ("getLimit", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getLimit.()Ljava/lang/Integer;";
				// Limit is a boxed Java Integer, so an unset limit reads as null rather than 0.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? Product {
			[global::Android.Runtime.Register ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;", "")]
			get {
				const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductCategoryRequest? ProductCategory {
			[global::Android.Runtime.Register ("getProductCategory", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;", "")]
			get {
				const string __id = "getProductCategory.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductCategoryRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
