/*
 * Wraps a Java OrderRequest object so .NET code can build an order request and read its parts
 * through JNI. One table of JNI members, keyed by the Java class name, is shared by every instance
 * and serves both the constructors and the property getters. The constructors convert managed
 * arguments to JNI references, create the Java object and bind its handle to this wrapper. Each
 * property then calls one Java getter on that bound object and wraps the returned reference as a
 * .NET value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/OrderRequest", DoNotGenerateAcw=true)]
	public class OrderRequest : global::Java.Lang.Object {
		/// <summary>
		/// Static, so the Java class lookup and the cached method and constructor IDs are shared by
		/// all instances; every member below resolves its JNI calls through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/OrderRequest", typeof (OrderRequest));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared member table.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member table, so calls made through the
		/// base use the OrderRequest Java type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this class's own Java class handle, taken from the same table as class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, the .NET type registered with the shared member
		/// table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating a new object; transfer
		/// states who owns that reference, and TransferLocalRef hands the local reference over to
		/// this wrapper.
		/// </summary>
		protected OrderRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/constructor[@name='OrderRequest' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		unsafe public OrderRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this wrapper, so creating
			// another one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed rather than typeof(OrderRequest), so a managed subclass is
				// created with its own Java type; "()V" selects the no-argument Java constructor.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binds the new object to this wrapper before construction finishes and takes
				// ownership of the local reference.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature used to start it; the two calls
				// must match.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/constructor[@name='OrderRequest' and count(parameter)=10 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.request.CashdeskRequest'] and parameter[3][@type='java.lang.Double'] and parameter[4][@type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'] and parameter[5][@type='cloud.mellelia.mobile_sdk.models.operation.request.AreaRequest'] and parameter[6][@type='java.lang.Double'] and parameter[7][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.models.operation.request.DiscountRequest&gt;'] and parameter[8][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.models.operation.request.LineRequest&gt;'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String']]"
		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/request/CashdeskRequest;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/Double;Ljava/util/List;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;)V", "")]
		unsafe public OrderRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CashdeskRequest cashdesk, global::Java.Lang.Double deliveryCost, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields customFields, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest area, global::Java.Lang.Double totalPrice, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest> discounts, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.LineRequest> lines, string? email, string? mobilePhone) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the parameterless constructor: skip creation when a Java object is
			// already bound.
			if (Handle != IntPtr.Zero)
				return;

			// Converts the two .NET lists into Java list references; these are local references
			// owned by this method and freed in the finally block.
			global::System.IntPtr native_discounts = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest>.ToLocalJniHandle (discounts);
			global::System.IntPtr native_lines = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.LineRequest>.ToLocalJniHandle (lines);
			// Copies both strings into new Java strings, which are also local references freed
			// below.
			IntPtr native_email = JNIEnv.NewString (email);
			IntPtr native_mobilePhone = JNIEnv.NewString (mobilePhone);
			try {
				// Ten slots in the order of the Java constructor's parameters; stackalloc keeps
				// them on the stack, so they are valid only inside this method.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				// A null wrapper is passed as a zero handle, which Java receives as null; the cast
				// to Java.Lang.Object exposes the Handle.
				__args [0] = new JniArgumentValue (ids == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new JniArgumentValue (cashdesk == null ? IntPtr.Zero : ((global::Java.Lang.Object) cashdesk).Handle);
				__args [2] = new JniArgumentValue (deliveryCost == null ? IntPtr.Zero : ((global::Java.Lang.Object) deliveryCost).Handle);
				__args [3] = new JniArgumentValue (customFields == null ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				__args [4] = new JniArgumentValue (area == null ? IntPtr.Zero : ((global::Java.Lang.Object) area).Handle);
				__args [5] = new JniArgumentValue (totalPrice == null ? IntPtr.Zero : ((global::Java.Lang.Object) totalPrice).Handle);
				// The list and string slots take the handles made before the try block rather than
				// wrapper handles.
				__args [6] = new JniArgumentValue (native_discounts);
				__args [7] = new JniArgumentValue (native_lines);
				__args [8] = new JniArgumentValue (native_email);
				__args [9] = new JniArgumentValue (native_mobilePhone);
				// This signature must match the Java constructor exactly, including parameter
				// order; a mismatch makes the constructor lookup fail at run time.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/request/CashdeskRequest;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/Double;Ljava/util/List;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/request/CashdeskRequest;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/Double;Ljava/util/List;Ljava/util/List;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs whether or not construction throws, so the temporary list and string
				// references never pile up in the thread's local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_discounts);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_lines);
				JNIEnv.DeleteLocalRef (native_email);
				JNIEnv.DeleteLocalRef (native_mobilePhone);
				// Keeps the argument wrappers reachable until the Java call has returned, so their
				// handles copied into __args stay valid during the call; the strings need no such
				// guard because Java copies were passed instead.
				global::System.GC.KeepAlive (ids);
				global::System.GC.KeepAlive (cashdesk);
				global::System.GC.KeepAlive (deliveryCost);
				global::System.GC.KeepAlive (customFields);
				global::System.GC.KeepAlive (area);
				global::System.GC.KeepAlive (totalPrice);
				global::System.GC.KeepAlive (discounts);
				global::System.GC.KeepAlive (lines);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getArea' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? Area {
			// Binds this getter to the Java method getArea and its JNI signature.
			[Register ("getArea", "()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;", "")]
			get {
				// Name plus JNI signature form the key under which the method ID is looked up and
				// cached in _members.
				const string __id = "getArea.()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;";
				try {
					// Calls OrderRequest's own getArea on the bound Java object without virtual
					// dispatch, so a Java subclass override is not used here.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned local reference as an AreaRequest and takes ownership of
					// it; a null Java result yields null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getCashdesk' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CashdeskRequest? Cashdesk {
			// Maps this getter to the Java getCashdesk method.
			[Register ("getCashdesk", "()Lcloud/mellelia/mobile_sdk/models/operation/request/CashdeskRequest;", "")]
			get {
				const string __id = "getCashdesk.()Lcloud/mellelia/mobile_sdk/models/operation/request/CashdeskRequest;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Returns the Java result as a CashdeskRequest wrapper, or null when Java
					// returns null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.CashdeskRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getCustomFields' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? CustomFields {
			// Maps this getter to the Java getCustomFields method.
			[Register ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get {
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Follows the same call-then-wrap pattern as Area; the type here is the
					// CustomFields from the operation namespace, not one of the request types.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getDeliveryCost' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? DeliveryCost {
			// Maps this getter to the Java getDeliveryCost method.
			[Register ("getDeliveryCost", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getDeliveryCost.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Returns a boxed Java.Lang.Double, not a .NET double, so null stands for a
					// missing cost; read the number with DoubleValue().
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getDiscounts' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest>? Discounts {
			// The Java signature declares a raw List; the DiscountRequest element type exists only
			// on the .NET side.
			[Register ("getDiscounts", "()Ljava/util/List;", "")]
			get {
				const string __id = "getDiscounts.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned Java list in a JavaList; reading it goes through JNI
					// rather than a .NET copy.
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountRequest>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getEmail' and count(parameter)=0]"
		public unsafe string? Email {
			// Maps this getter to the Java getEmail method.
			[Register ("getEmail", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getEmail.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Copies the Java string into a .NET string and releases the local reference;
					// a null Java string yields null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Maps this getter to the Java getIds method.
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Returns the result wrapped as the Ids type from the operation namespace.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getLines' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.LineRequest>? Lines {
			// Like Discounts, a raw Java List typed as LineRequest only on the .NET side.
			[Register ("getLines", "()Ljava/util/List;", "")]
			get {
				const string __id = "getLines.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the Java list of order lines the same way as Discounts.
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.LineRequest>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getMobilePhone' and count(parameter)=0]"
		public unsafe string? MobilePhone {
			// Maps this getter to the Java getMobilePhone method.
			[Register ("getMobilePhone", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMobilePhone.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Converted the same way as Email, so a null Java string yields null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OrderRequest']/method[@name='getTotalPrice' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? TotalPrice {
			// Maps this getter to the Java getTotalPrice method.
			[Register ("getTotalPrice", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getTotalPrice.()Ljava/lang/Double;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Like DeliveryCost, a nullable boxed Java.Lang.Double rather than a .NET
					// double.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
