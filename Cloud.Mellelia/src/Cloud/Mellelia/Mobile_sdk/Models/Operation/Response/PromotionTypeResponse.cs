/*
 * Binds a Java enum of promotion types that exposes two constants, EXTERNAL and MELLELIA, for use
 * from .NET. The class is sealed and has no public constructor, so instances come only from the
 * static members. Those members read the Java enum's constants, or call its valueOf and values
 * methods, through the shared _members table, converting strings and arrays across JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionTypeResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse", DoNotGenerateAcw=true)]
	public sealed partial class PromotionTypeResponse : global::Java.Lang.Enum {
		/// <summary>
		/// Declared first and static readonly, so class_ref and every static accessor below use one
		/// shared table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse", typeof (PromotionTypeResponse));

		/// <summary>
		/// Raw class handle held by the member table; callers should not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the base Java.Lang.Enum resolve lookups against this enum's Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "Type is preserved via JniTypeManager")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "Type is preserved via JniTypeManager")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "Type is preserved via JniTypeManager")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only existing Java constants get wrapped; a Java enum cannot be given new
		/// instances.
		/// </summary>
		internal PromotionTypeResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionTypeResponse']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse? ValueOf (string? value)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;";
			// A null value becomes IntPtr.Zero, so Java's valueOf receives null.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// Static call on the Java class. The match is exact and case-sensitive:
				// ValueOf("EXTERNAL") yields the EXTERNAL constant, while ValueOf("external")
				// makes Java's valueOf throw, and that error surfaces as an exception here.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string on every path, including when valueOf throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionTypeResponse']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;", "")]
		public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse?[]? Values ()
		{
			const string __id = "values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;";
			// Java's values returns its own array of the enum constants.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies the Java array into a new managed array of wrappers on each call, so
			// changing that array does not affect the Java constants.
			return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse?[]?)JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse));
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionTypeResponse']/field[@name='EXTERNAL']"
		[global::Android.Runtime.Register ("EXTERNAL")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse? External {
			get {
				// The field name before the dot and the field type after it together form the
				// lookup key.
				const string __id = "EXTERNAL.Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;";
				// Reads the Java static field on every access; nothing is cached in this class.
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionTypeResponse']/field[@name='MELLELIA']"
		[global::Android.Runtime.Register ("MELLELIA")]
		public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse? Mellelia {
			get {
				// Same lookup as External, but for the MELLELIA field.
				const string __id = "MELLELIA.Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				// The returned local reference passes to the wrapper. The type is nullable,
				// matching the other static accessors.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
