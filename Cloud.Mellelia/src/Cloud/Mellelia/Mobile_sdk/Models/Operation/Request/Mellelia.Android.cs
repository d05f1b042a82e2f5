/*
 * Wraps three Java request classes for C#: each wrapper holds a JNI reference to a Java object and
 * forwards all its constructors and getters to that object. Each class keeps one static _members
 * table, keyed by its Java class name, which finds and caches the Java constructors and methods
 * named by the signature strings. A constructor first creates the Java object and takes ownership
 * of its reference. After that, each getter calls the matching Java method on the object and turns
 * the returned reference into a managed string or wrapper. The classes hold no managed copies of
 * the values, so every read goes to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='SubscriptionRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/SubscriptionRequest", DoNotGenerateAcw=true)]
	public class SubscriptionRequest : global::Java.Lang.Object {
		/// <summary>
		/// Hides the base class_ref with the JNI handle of this Java class, read from the shared
		/// _members table so the class is not looked up again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own table makes the base Java.Lang.Object resolve members against
		/// SubscriptionRequest rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this binding level stands for; both come from _members so they agree.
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
		/// Wraps a Java object that already exists, for example when GetObject must build a
		/// SubscriptionRequest wrapper for a returned reference; transfer says how the wrapper
		/// treats that reference.
		/// </summary>
		protected SubscriptionRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once for the type and shared by every instance; the string names the Java class
		/// used for every constructor and method lookup below, and it matches the Register
		/// attribute.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/SubscriptionRequest", typeof (SubscriptionRequest));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='SubscriptionRequest']/constructor[@name='SubscriptionRequest' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SubscriptionRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero, so a non-zero Handle here means this wrapper is
			// already bound to a Java object and no new one is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The JNI signature "()V" selects the Java constructor with no parameters.
			const string __id = "()V";
			// Passing the runtime type rather than SubscriptionRequest lets a managed subclass be
			// created with its own type; the result carries a local reference.
			var __v = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef hands the local reference to this wrapper, which owns it from here
			// on.
			SetHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes creation for the same signature and this wrapper, so it must come after
			// SetHandle has bound the handle.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='SubscriptionRequest']/constructor[@name='SubscriptionRequest' and count(parameter)=4 and parameter[1][@type='java.lang.Boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='cloud.mellelia.mobile_sdk.models.operation.request.PointOfContactRequest'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Boolean;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;Ljava/lang/String;)V", "")]
		public unsafe SubscriptionRequest (global::Java.Lang.Boolean? isSubscribed, string? brand, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest? pointOfContact, string? topic) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the parameterless constructor: an already bound wrapper skips
			// creation.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Both strings become Java string local references before the try, and the finally
			// releases them whether creation succeeds or throws.
			IntPtr native_brand = global::Android.Runtime.JNIEnv.NewString (brand);
			IntPtr native_topic = global::Android.Runtime.JNIEnv.NewString (topic);
			// The argument slots below must follow this order exactly: Boolean, String,
			// PointOfContactRequest, String.
			const string __id = "(Ljava/lang/Boolean;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;Ljava/lang/String;)V";
			try {
				// stackalloc keeps the four argument slots on the stack for this call only, which
				// is why the constructor is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null isSubscribed is sent as a Java null, so the Java side can see true, false
				// or no value; the cast reaches Handle through Java.Lang.Object.
				__args [0] = new JniArgumentValue ((isSubscribed == null) ? IntPtr.Zero : ((global::Java.Lang.Object) isSubscribed).Handle);
				__args [1] = new JniArgumentValue (native_brand);
				// A null pointOfContact is likewise passed as a zero handle, that is, a Java null.
				__args [2] = new JniArgumentValue ((pointOfContact == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pointOfContact).Handle);
				__args [3] = new JniArgumentValue (native_topic);
				// For example, with flag, "b", null and "t" the slots hold flag's handle, a Java
				// string for "b", zero, and a Java string for "t".
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the two string references created in this constructor are deleted; the Java
				// objects behind isSubscribed and pointOfContact stay with their own wrappers.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_brand);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_topic);
				// KeepAlive keeps the argument wrappers reachable until the JNI calls have
				// returned, so the collector cannot finalize them and release their handles while
				// Java still uses them.
				global::System.GC.KeepAlive (isSubscribed);
				global::System.GC.KeepAlive (pointOfContact);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='SubscriptionRequest']/method[@name='getBrand' and count(parameter)=0]"
		public unsafe string? Brand {
			// Maps this getter to the Java method getBrand, which takes no parameters and returns
			// a String.
			[global::Android.Runtime.Register ("getBrand", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getBrand.()Ljava/lang/String;";
				// The nonvirtual call runs SubscriptionRequest's own getBrand even if the Java
				// object belongs to a subclass that overrides it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string and frees the local
				// reference; the return is nullable, so callers must allow for no brand.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='SubscriptionRequest']/method[@name='getPointOfContact' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest? PointOfContact {
			[global::Android.Runtime.Register ("getPointOfContact", "()Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;", "")]
			get {
				const string __id = "getPointOfContact.()Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject reuses the managed wrapper already tied to that Java object or builds
				// a new one, taking over the local reference either way.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='SubscriptionRequest']/method[@name='getTopic' and count(parameter)=0]"
		public unsafe string? Topic {
			[global::Android.Runtime.Register ("getTopic", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getTopic.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Read the same way as Brand: a nonvirtual getTopic call, then the Java string
				// copied into a managed one.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='SubscriptionRequest']/method[@name='isSubscribed' and count(parameter)=0]"
		[global::Android.Runtime.Register ("isSubscribed", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsSubscribed ()
		{
			// Exposed as a method rather than a property; the value comes back as a boxed Java
			// Boolean.
			const string __id = "isSubscribed.()Ljava/lang/Boolean;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// Returns a Java.Lang.Boolean wrapper, not a bool, so callers check for null before
			// calling BooleanValue().
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductCategoryRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest", DoNotGenerateAcw=true)]
	public class ViewProductCategoryRequest : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for ViewProductCategoryRequest, taken from this class's own _members
		/// table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base class at this class's member table so lookups use
		/// ViewProductCategoryRequest.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding level's Java class to the base class, taken from _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type matching that Java class, taken from the same table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap an existing Java ViewProductCategoryRequest, such as one returned from
		/// another Java method.
		/// </summary>
		protected ViewProductCategoryRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by all instances; every constructor and getter below resolves its Java member
		/// through this table.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/ViewProductCategoryRequest", typeof (ViewProductCategoryRequest));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductCategoryRequest']/constructor[@name='ViewProductCategoryRequest' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ViewProductCategoryRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the wrapper already has a Java object behind it.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Creates the Java object using the runtime type, so subclasses are handled the same
			// way as in SubscriptionRequest.
			var __v = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductCategoryRequest']/constructor[@name='ViewProductCategoryRequest' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.request.ProductCategoryRequest'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.request.CustomerActionRequest']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V", "")]
		public unsafe ViewProductCategoryRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductCategoryRequest? productCategory, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? customerAction) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when this wrapper is already bound to a Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The signature lists ProductCategoryRequest before CustomerActionRequest, matching
			// the two slots filled below.
			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V";
			try {
				// No strings are passed here, so no local references are created, and the finally
				// only keeps the two arguments alive.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Either argument may be null; it is then passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((productCategory == null) ? IntPtr.Zero : productCategory.Handle);
				__args [1] = new JniArgumentValue ((customerAction == null) ? IntPtr.Zero : customerAction.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Takes ownership of the new object's local reference before FinishCreateInstance
				// runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both argument wrappers reachable until the Java constructor has returned.
				global::System.GC.KeepAlive (productCategory);
				global::System.GC.KeepAlive (customerAction);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductCategoryRequest']/method[@name='getCustomerAction' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? CustomerAction {
			[global::Android.Runtime.Register ("getCustomerAction", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;", "")]
			get {
				const string __id = "getCustomerAction.()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;";
				// Calls getCustomerAction nonvirtually on this object and receives a local
				// reference, or a null one.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the result as CustomerActionRequest, reusing a wrapper already tied to
				// that Java object if there is one.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductCategoryRequest']/method[@name='getProductCategory' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductCategoryRequest? ProductCategory {
			[global::Android.Runtime.Register ("getProductCategory", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;", "")]
			get {
				const string __id = "getProductCategory.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest;";
				// Calls getProductCategory nonvirtually on the Java object behind this wrapper.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the returned reference to a ProductCategoryRequest wrapper and releases
				// the local reference; the result may be null.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductCategoryRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest", DoNotGenerateAcw=true)]
	public class ViewProductRequest : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for ViewProductRequest, taken from its _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Makes the base class resolve members through ViewProductRequest's table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle for this binding level, taken from _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type for this binding level, taken from _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java ViewProductRequest; all three public constructors below instead
		/// create a new one.
		/// </summary>
		protected ViewProductRequest (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by all instances and used by all three constructors and all three getters.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/ViewProductRequest", typeof (ViewProductRequest));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductRequest']/constructor[@name='ViewProductRequest' and count(parameter)=1 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.request.CustomerActionRequest']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V", "")]
		public unsafe ViewProductRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? customerAction) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This class has no parameterless constructor, and every public constructor takes
			// customerAction as its last argument.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The one-argument Java constructor takes only a CustomerActionRequest.
			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null customerAction is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((customerAction == null) ? IntPtr.Zero : customerAction.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps customerAction reachable until the Java constructor has returned.
				global::System.GC.KeepAlive (customerAction);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductRequest']/constructor[@name='ViewProductRequest' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.request.ProductGroupRequest'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.request.CustomerActionRequest']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V", "")]
		public unsafe ViewProductRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductGroupRequest? productGroup, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? customerAction) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// In C#, new ViewProductRequest(null, action) is ambiguous between this overload and
			// the ProductRequest one, so callers must cast the null to the intended type.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Selects the Java constructor whose first parameter is ProductGroupRequest; this JNI
			// signature is what tells it apart from the ProductRequest overload.
			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// productGroup goes in the first slot and customerAction in the second, as the
				// signature requires.
				__args [0] = new JniArgumentValue ((productGroup == null) ? IntPtr.Zero : productGroup.Handle);
				__args [1] = new JniArgumentValue ((customerAction == null) ? IntPtr.Zero : customerAction.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both argument wrappers alive until the JNI call has finished.
				global::System.GC.KeepAlive (productGroup);
				global::System.GC.KeepAlive (customerAction);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductRequest']/constructor[@name='ViewProductRequest' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.request.ProductRequest'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.request.CustomerActionRequest']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V", "")]
		public unsafe ViewProductRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? product, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? customerAction) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same steps as the ProductGroupRequest overload, but the first argument is a
			// ProductRequest.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// This signature differs from the previous one only in its first parameter type, which
			// selects a different Java constructor.
			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null product is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((product == null) ? IntPtr.Zero : product.Handle);
				__args [1] = new JniArgumentValue ((customerAction == null) ? IntPtr.Zero : customerAction.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both argument wrappers alive until the JNI call has finished.
				global::System.GC.KeepAlive (product);
				global::System.GC.KeepAlive (customerAction);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductRequest']/method[@name='getCustomerAction' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest? CustomerAction {
			[global::Android.Runtime.Register ("getCustomerAction", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;", "")]
			get {
				const string __id = "getCustomerAction.()Lcloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest;";
				// Calls getCustomerAction nonvirtually on the Java object behind this wrapper.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Returns the existing or a new CustomerActionRequest wrapper; the result may be
				// null.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CustomerActionRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductRequest']/method[@name='getProduct' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest? Product {
			[global::Android.Runtime.Register ("getProduct", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;", "")]
			get {
				const string __id = "getProduct.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductRequest;";
				// Calls getProduct nonvirtually and receives a local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the result as ProductRequest and takes over the local reference; the
				// result may be null.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ViewProductRequest']/method[@name='getProductGroup' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductGroupRequest? ProductGroup {
			[global::Android.Runtime.Register ("getProductGroup", "()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;", "")]
			get {
				const string __id = "getProductGroup.()Lcloud/mellelia/mobile_sdk/models/operation/request/ProductGroupRequest;";
				// Calls getProductGroup nonvirtually; the result is wrapped as
				// ProductGroupRequest, or is null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ProductGroupRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
