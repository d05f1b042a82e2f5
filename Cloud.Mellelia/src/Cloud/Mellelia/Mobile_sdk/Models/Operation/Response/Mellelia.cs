/*
 * Exposes four Java model classes from the cloud/mellelia mobile SDK to .NET as JNI peer wrappers:
 * three plain response objects (placeholder, pool and possible-discounts data) and one Java enum
 * of contact channels. Each class keeps one static JniPeerMembers `_members`, bound to its Java
 * class name, and every constructor, getter and static method goes through it. Constructors turn
 * managed arguments into JNI references, create the Java object, attach its handle to the managed
 * peer, run the Java constructor, and then free their temporary local references. Getters call the
 * Java getter and wrap the returned local reference, taking ownership of it; the enum's constants
 * are read from Java static fields on every access.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PlaceholderResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PlaceholderResponse", DoNotGenerateAcw=true)]
	public class PlaceholderResponse : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class reference held by the peer type in `_members`, so other binding
		/// code can name this Java class without looking it up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this class's member table, so the base
		/// resolves methods and fields against PlaceholderResponse and not against
		/// java.lang.Object.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class compares the runtime type with ThresholdType and ThresholdClass to tell
		/// whether the instance is exactly this binding or a managed subclass of it.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; `transfer` says whether
		/// this peer takes ownership of `javaReference` and frees it later.
		/// </summary>
		protected PlaceholderResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PlaceholderResponse']/constructor[@name='PlaceholderResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PlaceholderResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side creates the managed peer of a subclass;
			// returning here keeps a second Java object from being created. The normal path
			// reaches this with a zero handle, because the base constructor is given IntPtr.Zero.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance gets a new Java object, using GetType() so that a managed
				// subclass gets an instance of its own Java type and not a plain
				// PlaceholderResponse.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The local reference from the start call is handed to SetHandle, which registers
				// the peer before the Java constructor body runs in FinishCreateInstance; the
				// order of these three calls has to stay as it is.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PlaceholderResponse']/constructor[@name='PlaceholderResponse' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[2][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.models.operation.response.ContentResponse&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/util/List;)V", "")]
		public unsafe PlaceholderResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentResponse>? content) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the parameterless constructor: a peer that already has a Java
			// object must not create another one.
			if (Handle != IntPtr.Zero)
				return;

			// Turns the managed list into a Java java.util.List local reference before the try
			// block, so the finally block can always delete it; a null list gives IntPtr.Zero,
			// which reaches Java as null.
			var native_content = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentResponse>.ToLocalJniHandle (content);
			try {
				// Two JNI argument slots on the stack, matching the (Ids, List) constructor
				// signature in order.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// Only the raw handle of `ids` is passed; a null `ids` becomes IntPtr.Zero, a Java
				// null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((native_content == IntPtr.Zero) ? IntPtr.Zero : native_content);
				// The signature string must match the registered Java constructor exactly, or no
				// matching constructor is found.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance gets the same `__args` as the start call, so the Java
				// constructor receives the converted ids and list.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/util/List;)V", this, __args);
			} finally {
				// Frees the temporary Java list reference whether construction succeeded or threw;
				// the Java object keeps whatever it stored from it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_content);
				// Keeps the managed `ids` and `content` reachable until the JNI calls return,
				// since only their raw handles went into `__args` and collecting them early could
				// release those handles mid-call.
				global::System.GC.KeepAlive (ids);
				global::System.GC.KeepAlive (content);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PlaceholderResponse']/method[@name='getContent' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentResponse>? Content {
			// Register ties this getter to the Java method getContent with JNI signature
			// ()Ljava/util/List;.
			[global::Android.Runtime.Register ("getContent", "()Ljava/util/List;", "")]
			get {
				// The key is "name.signature"; `_members` uses it to look up the Java method ID
				// once and cache it for later calls.
				const string __id = "getContent.()Ljava/util/List;";

				try {
					// The call is nonvirtual, so this class's own Java getContent runs even when
					// the Java object is a subclass that overrides it.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned Java list as an IList of ContentResponse and takes over
					// its local reference; a Java null comes back as null.
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PlaceholderResponse']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Maps this getter to Java getIds, returning an Ids object.
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";

				try {
					// Calls this class's Java getIds directly, skipping any override in a Java
					// subclass.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject returns the managed peer for the returned Ids reference, or null
					// when Java returned null, and TransferLocalRef lets it free that local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The JNI class name here is what every member of PlaceholderResponse resolves against; it
		/// must stay equal to the Register name on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PlaceholderResponse", typeof (PlaceholderResponse));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse", DoNotGenerateAcw=true)]
	public sealed class PointOfContactResponse : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']/field[@name='EMAIL']"
		[Register ("EMAIL")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? Email {
			// Each read fetches the Java static field EMAIL again and wraps it; nothing is cached
			// on the managed side.
			get {
				// The field key joins the Java field name and its type descriptor, so the lookup
				// fails if either differs from the Java enum.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse> (_members.StaticFields.GetObjectValue ("EMAIL.Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']/field[@name='MOBILEPUSH']"
		[Register ("MOBILEPUSH")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? Mobilepush {
			get {
				// Same pattern as Email, for the Java constant MOBILEPUSH.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse> (_members.StaticFields.GetObjectValue ("MOBILEPUSH.Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']/field[@name='SMS']"
		[Register ("SMS")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? Sms {
			get {
				// Reads the SMS constant from the Java enum class and returns its managed peer.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse> (_members.StaticFields.GetObjectValue ("SMS.Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']/field[@name='VIBER']"
		[Register ("VIBER")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? Viber {
			get {
				// Reads the VIBER constant; GetObject takes ownership of the local reference that
				// the field read returns.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse> (_members.StaticFields.GetObjectValue ("VIBER.Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']/field[@name='WEBPUSH']"
		[Register ("WEBPUSH")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? Webpush {
			get {
				// Reads the WEBPUSH constant; the five properties together cover the constants
				// this binding exposes.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse> (_members.StaticFields.GetObjectValue ("WEBPUSH.Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The JNI class reference of the Java enum, taken from the peer type of `_members`.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Enum machinery at this enum's member table.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType work as in PlaceholderResponse; the class is sealed, so
		/// no managed subclass can exist.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal only: enum values come from Java, so this constructor only wraps existing Java
		/// constants, through GetObject in the getters above.
		/// </summary>
		internal PointOfContactResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? ValueOf (string? value)
		{
			// Converts the managed string to a new Java string local reference; a null value
			// becomes a Java null.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				// One argument slot, for the name string passed to valueOf.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
				// Calls the Java static valueOf; a standard Java enum throws
				// IllegalArgumentException for a name that matches no constant, e.g. "Email"
				// instead of "EMAIL", and NullPointerException for null, and these surface as
				// managed Java exceptions.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;", __args);
				// Wraps the returned constant as its managed peer and takes over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary Java string whether valueOf returned or threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PointOfContactResponse']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? []? Values ()
		{
			// Calls Java values() and turns the returned Java array into a managed array of peers,
			// in the order the Java enum declares its constants; GetArray takes over the array's
			// local reference.
			return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse? []?) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PointOfContactResponse));
		}

		/// <summary>
		/// Binds the enum's static fields and methods to its Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PointOfContactResponse", typeof (PointOfContactResponse));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PoolResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PoolResponse", DoNotGenerateAcw=true)]
	public class PoolResponse : global::Java.Lang.Object {
		/// <summary>
		/// JNI class reference for PoolResponse, taken from `_members`.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies PoolResponse's own member table to the base object machinery.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Lets the base class tell this exact binding apart from a managed subclass.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java PoolResponse; `transfer` decides who owns the reference.
		/// </summary>
		protected PoolResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PoolResponse']/constructor[@name='PoolResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PoolResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already-set Handle means the Java side built this peer, so no new Java object is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object for GetType(), so subclasses get their own Java type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Registers the new handle before the Java constructor runs, as in
				// PlaceholderResponse.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PoolResponse']/constructor[@name='PoolResponse' and count(parameter)=3 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe PoolResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, string? name, string? description) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are copied into new Java strings before the try block; a null name or
			// description becomes a Java null.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
			try {
				// Three slots matching the (Ids, String, String) constructor signature in this
				// order.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// A null `ids` is passed as a Java null through IntPtr.Zero.
				__args [0] = new global::Java.Interop.JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_name);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_description);
				// The descriptor must match the Java three-argument constructor exactly.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				// SetHandle runs before FinishCreateInstance so the peer is registered before the
				// Java constructor body runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both temporary Java strings are deleted in the finally block, so they are freed
				// even if the Java constructor throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
				// Only `ids` needs KeepAlive: the strings went into new Java strings, while `ids`
				// was passed as the raw handle of a managed wrapper.
				global::System.GC.KeepAlive (ids);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PoolResponse']/method[@name='getDescription' and count(parameter)=0]"
		public unsafe string? Description {
			// Maps Description to Java getDescription returning a String.
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "")]
			get {
				// Method key used by `_members` to find and cache the getter's method ID.
				const string __id = "getDescription.()Ljava/lang/String;";

				try {
					// A nonvirtual call runs PoolResponse's own getDescription.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Copies the Java string into a managed string and frees the local reference;
					// a Java null gives null.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PoolResponse']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Maps Ids to Java getIds on PoolResponse.
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";

				try {
					// Calls getIds nonvirtually on this Java object.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PoolResponse']/method[@name='getName' and count(parameter)=0]"
		public unsafe string? Name {
			// Maps Name to Java getName returning a String.
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";

				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString turns the returned Java string into a managed one and releases its
					// local reference.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Binds every PoolResponse member to this JNI class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PoolResponse", typeof (PoolResponse));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PossibleDiscountsResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PossibleDiscountsResponse", DoNotGenerateAcw=true)]
	public class PossibleDiscountsResponse : global::Java.Lang.Object {
		/// <summary>
		/// JNI class reference for PossibleDiscountsResponse.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies this class's member table to the base object machinery.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used by the base class to tell this exact binding apart from a managed subclass.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java PossibleDiscountsResponse, taking ownership as `transfer` says.
		/// </summary>
		protected PossibleDiscountsResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PossibleDiscountsResponse']/constructor[@name='PossibleDiscountsResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PossibleDiscountsResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when the Java side has already attached a handle.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object for the runtime type, then SetHandle and
				// FinishCreateInstance follow in that fixed order.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PossibleDiscountsResponse']/constructor[@name='PossibleDiscountsResponse' and count(parameter)=3 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.response.DiscountResponse'] and parameter[3][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.models.operation.response.ProductResponse&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Integer;Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountResponse;Ljava/util/List;)V", "")]
		public unsafe PossibleDiscountsResponse (global::Java.Lang.Integer? discountsCount, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountResponse? discount, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse>? products) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the other constructors.
			if (Handle != IntPtr.Zero)
				return;

			// Converts the product list to a Java List local reference before the try block so the
			// finally block always frees it; null stays IntPtr.Zero.
			var native_products = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse>.ToLocalJniHandle (products);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// The count is a boxed java.lang.Integer, so it may be null; to pass 3, give new
				// Java.Lang.Integer(3).
				__args [0] = new global::Java.Interop.JniArgumentValue ((discountsCount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountsCount).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((discount == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discount).Handle);
				// The Java list handle from ToLocalJniHandle, or a Java null when `products` was
				// null.
				__args [2] = new global::Java.Interop.JniArgumentValue ((native_products == IntPtr.Zero) ? IntPtr.Zero : native_products);
				// The descriptor lists Integer, DiscountResponse and List in the same order as
				// `__args`.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Integer;Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountResponse;Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Integer;Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountResponse;Ljava/util/List;)V", this, __args);
			} finally {
				// Frees the temporary Java list reference whether or not construction threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_products);
				// Keeps the three managed arguments reachable until the JNI calls finish, since
				// only raw handles were passed.
				global::System.GC.KeepAlive (discountsCount);
				global::System.GC.KeepAlive (discount);
				global::System.GC.KeepAlive (products);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PossibleDiscountsResponse']/method[@name='getDiscount' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountResponse? Discount {
			// Maps Discount to Java getDiscount returning a DiscountResponse.
			[global::Android.Runtime.Register ("getDiscount", "()Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountResponse;", "")]
			get {
				const string __id = "getDiscount.()Lcloud/mellelia/mobile_sdk/models/operation/response/DiscountResponse;";

				try {
					// Nonvirtual call to this class's getDiscount; the result is wrapped as its
					// managed peer or null.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.DiscountResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PossibleDiscountsResponse']/method[@name='getDiscountsCount' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer? DiscountsCount {
			// Maps DiscountsCount to Java getDiscountsCount; the result is a boxed Integer, not an
			// int.
			[global::Android.Runtime.Register ("getDiscountsCount", "()Ljava/lang/Integer;", "")]
			get {
				const string __id = "getDiscountsCount.()Ljava/lang/Integer;";

				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Returns the Integer peer, or null when Java holds no count; callers read the
					// number with IntValue().
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PossibleDiscountsResponse']/method[@name='getProducts' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse>? Products {
			// Maps Products to Java getProducts returning a List.
			[global::Android.Runtime.Register ("getProducts", "()Ljava/util/List;", "")]
			get {
				const string __id = "getProducts.()Ljava/util/List;";

				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned Java list as an IList of ProductResponse and takes over
					// its local reference; a Java null gives null.
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProductResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Binds every PossibleDiscountsResponse member to this JNI class name; it must match the
		/// Register name on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PossibleDiscountsResponse", typeof (PossibleDiscountsResponse));
	}
}
#pragma warning restore 1591
