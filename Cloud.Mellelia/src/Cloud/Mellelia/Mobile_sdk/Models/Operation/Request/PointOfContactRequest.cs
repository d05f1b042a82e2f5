/*
 * Wraps a Java enum so managed code can read its constants, look one up by name, and list all of
 * them. Each constant property reads the matching static field through _members on every access
 * and wraps the result, while ValueOf and Values call the enum's static valueOf and values
 * methods. The only constructor is internal and only wraps an existing Java reference, so values
 * come from Java and are never created here.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='PointOfContactRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest", DoNotGenerateAcw=true)]
	public sealed partial class PointOfContactRequest : global::Java.Lang.Enum {

		[global::Android.Runtime.Register ("EMAIL")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest Email {
			get {
				// Every constant getter follows one pattern: __id names the static field plus its
				// JNI type descriptor, GetObjectValue returns a local reference to the field's
				// value, and GetObject with TransferLocalRef yields the managed wrapper and takes
				// over that reference; nothing is cached in this class, so each read makes a JNI
				// field access.
				const string __id = "EMAIL.Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;";
			
				// The static field ID is looked up through _members and reused on later reads, so
				// only the first access pays for the lookup.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MOBILEPUSH")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest Mobilepush {
			get {
				const string __id = "MOBILEPUSH.Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;";
			
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SMS")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest Sms {
			get {
				// The part after the dot must match the Java field's declared type exactly, or the
				// JNI field lookup fails at runtime instead of at build time.
				const string __id = "SMS.Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;";
			
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("VIBER")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest Viber {
			get {
				const string __id = "VIBER.Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;";
			
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("WEBPUSH")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest Webpush {
			get {
				const string __id = "WEBPUSH.Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;";
			
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI handle of the enum class, held by _members; new hides the class_ref inherited from
		/// Java.Lang.Enum.
		/// </summary>
		internal new static nint class_ref {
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
		protected override nint ThresholdClass {
			// Because the class is sealed, no managed subclass can differ from ThresholdType, so
			// these only identify the bound Java class and managed type to the base peer.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Reached through GetObject when a constant, a valueOf result or an element of values() is
		/// wrapped; transfer decides who releases the incoming reference.
		/// </summary>
		internal PointOfContactRequest (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='PointOfContactRequest']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest ValueOf (string? value)
		{
			// NewString creates a local Java string; a null value becomes a null reference, which
			// Java's enum valueOf rejects with a NullPointerException.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// The name must match the Java constant exactly and is case-sensitive, e.g. "SMS"
				// rather than "Sms"; an unknown name makes Java throw IllegalArgumentException,
				// which surfaces as a managed exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;", __args);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally releases the argument string's local reference whether or not
				// valueOf throws, so repeated lookups in one native frame do not fill the local
				// reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='PointOfContactRequest']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest[] Values ()
		{
			// Java's values() returns a new array on each call, so the caller can change the
			// returned array without affecting later calls.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest;", null);
			// GetArray copies the Java array into a managed array of wrappers and, with
			// TransferLocalRef, releases the reference to the Java array.
			return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PointOfContactRequest));
		}

		/// <summary>
		/// Shared lookup table for the enum's class, its static fields and its static methods.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/PointOfContactRequest", typeof (PointOfContactRequest));
	}
}
