/*
 * Exposes a Java recommendation record to .NET as a managed peer, so C# code can build one and
 * read its twelve fields across JNI. A new instance is made by turning the arguments into a JNI
 * argument array, calling StartCreateInstance, attaching the returned handle with SetHandle and
 * then calling FinishCreateInstance. An existing Java object is adopted through the protected
 * handle constructor instead. Each getter looks up its Java method by name and signature in the
 * shared static _members table, calls it, and converts the returned local reference into a .NET
 * string or a managed wrapper. Strings cross as temporary Java strings, and the object fields
 * cross as their wrappers' handles.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/RecommendationResponse", DoNotGenerateAcw=true)]
	public partial class RecommendationResponse : global::Java.Lang.Object {
		/// <summary>
		/// Static per-class table, built once from the JNI class name and the managed type, that
		/// every constructor and getter below uses to resolve and call Java members; the name must
		/// match the Java class exactly or each lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/RecommendationResponse", typeof (RecommendationResponse));

		/// <summary>
		/// Raw handle of the Java class reference held by _members; `new` hides the base member so
		/// callers that name this type get this class rather than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this class's member table, so inherited
		/// operations resolve against this Java class and not the base one.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this class's Java class handle to the base runtime, which compares it against
		/// the object's actual type when choosing how to dispatch calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; together they tell the base runtime where this
		/// binding's own Java class ends and a subclass begins.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; the handle and its
		/// ownership mode go straight to the base, and no new Java object is created.
		/// </summary>
		protected RecommendationResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/constructor[@name='RecommendationResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RecommendationResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass or the runtime may already have attached a Java object during base
			// construction; creating a second one here would replace that handle, so construction
			// stops instead.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Looks up the no-argument Java constructor by its "()V" signature; passing
				// this.GetType() lets a managed subclass be created as its own type instead of as
				// the base Java class.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// TransferLocalRef makes this wrapper take over the local reference returned by
				// StartCreateInstance. The handle is attached before FinishCreateInstance because
				// that call receives `this` and relies on the binding already existing.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction of the Java object, using the same signature as
				// StartCreateInstance; the two strings must stay identical.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/constructor[@name='RecommendationResponse' and count(parameter)=12]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/response/ManufacturerResponse;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V", "")]
		public unsafe RecommendationResponse (string? name, string? description, string? displayName, string? url, string? pictureUrl, global::Java.Lang.Double? price, global::Java.Lang.Double? oldPrice, string? category, string? vendorCode, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ManufacturerResponse? manufacturer, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the no-argument constructor: an already attached handle means the Java
			// object exists, so no arguments are marshalled.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a new Java string held as a local reference; the Java
			// constructor needs these while it runs, and the finally block deletes them
			// afterwards.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
			IntPtr native_displayName = global::Android.Runtime.JNIEnv.NewString (displayName);
			IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
			IntPtr native_pictureUrl = global::Android.Runtime.JNIEnv.NewString (pictureUrl);
			IntPtr native_category = global::Android.Runtime.JNIEnv.NewString (category);
			IntPtr native_vendorCode = global::Android.Runtime.JNIEnv.NewString (vendorCode);
			try {
				// The twelve slots must follow the order of the JNI signature exactly: name,
				// description, displayName, url, pictureUrl, price, oldPrice, category,
				// vendorCode, ids, manufacturer, customFields. If the order or the signature
				// changes, the two must change together, or a value lands in the wrong Java
				// parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [12];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (native_description);
				__args [2] = new JniArgumentValue (native_displayName);
				__args [3] = new JniArgumentValue (native_url);
				__args [4] = new JniArgumentValue (native_pictureUrl);
				// Prices are boxed java.lang.Double objects rather than doubles, so a missing
				// price can be passed as a Java null (IntPtr.Zero), distinct from 0.0; a non-null
				// value is passed by its wrapper's handle.
				__args [5] = new JniArgumentValue (price == null ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
				__args [6] = new JniArgumentValue (oldPrice == null ? IntPtr.Zero : ((global::Java.Lang.Object) oldPrice).Handle);
				__args [7] = new JniArgumentValue (native_category);
				__args [8] = new JniArgumentValue (native_vendorCode);
				// The same null-to-IntPtr.Zero mapping applies to Ids, ManufacturerResponse and
				// CustomFields, which are passed by the handles of their existing wrappers.
				__args [9] = new JniArgumentValue (ids == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [10] = new JniArgumentValue (manufacturer == null ? IntPtr.Zero : ((global::Java.Lang.Object) manufacturer).Handle);
				__args [11] = new JniArgumentValue (customFields == null ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				// Same create-attach-finish sequence as the no-argument constructor, this time
				// carrying __args; the signature string has to match the Register attribute above.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/response/ManufacturerResponse;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/response/ManufacturerResponse;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V", this, __args);
			} finally {
				// The Java object now holds its own references to the strings, so these temporary
				// local references are released; otherwise they would build up in the JNI local
				// reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_displayName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pictureUrl);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_category);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_vendorCode);
				// These wrappers only provided raw handles, so nothing else holds them after the
				// arguments are built; KeepAlive stops the GC from collecting them, and
				// invalidating their handles, before the Java constructor has returned.
				global::System.GC.KeepAlive (price);
				global::System.GC.KeepAlive (oldPrice);
				global::System.GC.KeepAlive (ids);
				global::System.GC.KeepAlive (manufacturer);
				global::System.GC.KeepAlive (customFields);
			}
		}

		/// <summary>
		/// Every string getter in this class follows one path: call the Java getter with no
		/// arguments, get back a local reference, then turn it into a .NET string, with a Java null
		/// returned as null.
		/// </summary>
		public unsafe string? Category {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getCategory' and count(parameter)=0]"
			[Register ("getCategory", "()Ljava/lang/String;", "")]
			get {
				// The member id is the Java method name, a dot, then its JNI signature; _members
				// resolves it once and reuses it on later calls.
				const string __id = "getCategory.()Ljava/lang/String;";
				try {
					// A nonvirtual call runs this Java class's own getter, even when the object is
					// a Java subclass that overrides it.
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a .NET string, and TransferLocalRef
					// releases the returned local reference afterwards.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? CustomFields {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getCustomFields' and count(parameter)=0]"
			[Register ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get {
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Object getters use GetObject, which finds or creates a managed wrapper for
					// the returned reference and takes ownership of it, so a Java null comes back
					// as null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? Description {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getDescription' and count(parameter)=0]"
			[Register ("getDescription", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDescription.()Ljava/lang/String;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? DisplayName {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getDisplayName' and count(parameter)=0]"
			[Register ("getDisplayName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDisplayName.()Ljava/lang/String;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getIds' and count(parameter)=0]"
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ManufacturerResponse? Manufacturer {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getManufacturer' and count(parameter)=0]"
			[Register ("getManufacturer", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ManufacturerResponse;", "")]
			get {
				const string __id = "getManufacturer.()Lcloud/mellelia/mobile_sdk/models/operation/response/ManufacturerResponse;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ManufacturerResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getName' and count(parameter)=0]"
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// OldPrice returns the boxed Java Double wrapper, not a double; callers must check for
		/// null before unboxing.
		/// </summary>
		public unsafe global::Java.Lang.Double? OldPrice {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getOldPrice' and count(parameter)=0]"
			[Register ("getOldPrice", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getOldPrice.()Ljava/lang/Double;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? PictureUrl {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getPictureUrl' and count(parameter)=0]"
			[Register ("getPictureUrl", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPictureUrl.()Ljava/lang/String;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Price is read the same way as OldPrice; a price that was never set on the Java side
		/// arrives as null rather than zero.
		/// </summary>
		public unsafe global::Java.Lang.Double? Price {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getPrice' and count(parameter)=0]"
			[Register ("getPrice", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getPrice.()Ljava/lang/Double;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? Url {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getUrl' and count(parameter)=0]"
			[Register ("getUrl", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getUrl.()Ljava/lang/String;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? VendorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RecommendationResponse']/method[@name='getVendorCode' and count(parameter)=0]"
			[Register ("getVendorCode", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getVendorCode.()Ljava/lang/String;";
				try {
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
