/*
 * Exposes a Java enum to managed code as a sealed Java.Lang.Enum subclass whose instances wrap
 * existing Java constants. Each static property reads one Java static field through the shared
 * _members table and wraps the local reference it gets back. ValueOf finds a constant from its
 * Java name, and Values fetches all of them. None of these cache anything, so every access makes a
 * fresh JNI call. The internal handle constructor is how a wrapper is built, which keeps code
 * outside this assembly from creating new constants. The override properties give _members and the
 * peer type to the Java.Lang.Object base, so its inherited calls resolve against this Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response;

// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']"
[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse", DoNotGenerateAcw=true)]
public sealed class ProcessingStatusResponse : global::Java.Lang.Enum {
	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='ALREADY_EXISTS']"
	[Register ("ALREADY_EXISTS")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse AlreadyExists {
		// The key passed to GetObjectValue is the Java field name, then a dot, then the field's
		// JNI type descriptor. GetObjectValue returns a local reference to the constant. GetObject
		// with TransferLocalRef wraps that reference in a managed ProcessingStatusResponse and
		// takes it over, so no separate delete is needed here.
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("ALREADY_EXISTS.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='AMBIGUOUS']"
	[Register ("AMBIGUOUS")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Ambiguous {
		// Because the lookup key is a string, a typo or a renamed Java field fails only when this
		// getter runs, not at build time. The C# property name can change freely, since the
		// runtime never sees it; only the text inside the key and the Register name must match
		// Java.
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("AMBIGUOUS.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='CALCULATED']"
	[Register ("CALCULATED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Calculated {
		// Every getter repeats the same call and caches nothing. Reading a constant inside a loop
		// therefore pays one JNI field read and one wrapper lookup on each pass; holding the
		// result in a local avoids that.
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("CALCULATED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='CHANGED']"
	[Register ("CHANGED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Changed {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("CHANGED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='CREATED']"
	[Register ("CREATED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Created {
		// Nothing here establishes that two reads return the same managed object. Equals on a
		// Java.Lang.Object goes through Java, where each enum constant is a single object, so use
		// Equals rather than reference comparison.
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("CREATED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='DELETED']"
	[Register ("DELETED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Deleted {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("DELETED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='DISCOUNTS_CALCULATION_IS_UNAVAILABLE']"
	[Register ("DISCOUNTS_CALCULATION_IS_UNAVAILABLE")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse DiscountsCalculationIsUnavailable {
		// The Java field name keeps underscores that the C# name drops. ValueOf needs the Java
		// spelling, for example "DISCOUNTS_CALCULATION_IS_UNAVAILABLE", not
		// "DiscountsCalculationIsUnavailable".
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("DISCOUNTS_CALCULATION_IS_UNAVAILABLE.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='FOUND']"
	[Register ("FOUND")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Found {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("FOUND.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='INVALID_AUTHENTICATION_TICKET']"
	[Register ("INVALID_AUTHENTICATION_TICKET")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse InvalidAuthenticationTicket {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("INVALID_AUTHENTICATION_TICKET.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='MELLELIA_SERVER_ERROR']"
	[Register ("MELLELIA_SERVER_ERROR")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse MelleliaServerError {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("MELLELIA_SERVER_ERROR.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='NOT_CHANGED']"
	[Register ("NOT_CHANGED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse NotChanged {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("NOT_CHANGED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='NOT_FOUND']"
	[Register ("NOT_FOUND")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse NotFound {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("NOT_FOUND.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='NOT_PROCESSED']"
	[Register ("NOT_PROCESSED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse NotProcessed {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("NOT_PROCESSED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='PERSONAL_DISCOUNTS_CALCULATION_IS_UNAVAILABLE']"
	[Register ("PERSONAL_DISCOUNTS_CALCULATION_IS_UNAVAILABLE")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse PersonalDiscountsCalculationIsUnavailable {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("PERSONAL_DISCOUNTS_CALCULATION_IS_UNAVAILABLE.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='PRICE_HAS_BEEN_CHANGED']"
	[Register ("PRICE_HAS_BEEN_CHANGED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse PriceHasBeenChanged {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("PRICE_HAS_BEEN_CHANGED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='PROCESSED']"
	[Register ("PROCESSED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Processed {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("PROCESSED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='PROTOCOL_ERROR']"
	[Register ("PROTOCOL_ERROR")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse ProtocolError {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("PROTOCOL_ERROR.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='REQUIRED_ENTITY_MISSING_FROM_RESPONSE']"
	[Register ("REQUIRED_ENTITY_MISSING_FROM_RESPONSE")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse RequiredEntityMissingFromResponse {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("REQUIRED_ENTITY_MISSING_FROM_RESPONSE.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='SUCCESS']"
	[Register ("SUCCESS")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Success {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("SUCCESS.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='UPDATED']"
	[Register ("UPDATED")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse Updated {
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("UPDATED.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/field[@name='VALIDATION_ERROR']"
	[Register ("VALIDATION_ERROR")]
	public static global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse ValidationError {
		// Adding a Java constant needs a matching property here with its Register name and key
		// string. ValueOf and Values pick up the new constant without any change, because they
		// call Java directly.
		get { return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (_members.StaticFields.GetObjectValue ("VALIDATION_ERROR.Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;").Handle, JniHandleOwnership.TransferLocalRef); }
	}

	/// <summary>
	/// The one JniPeerMembers instance for this class, built from the Java class path. Every static
	/// field read and method call in this file goes through its StaticFields and StaticMethods. The
	/// path must match the Java class exactly, or those lookups fail at run time.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse", typeof (ProcessingStatusResponse));

	internal static new IntPtr class_ref {
		get {
			// Gives the raw JNI class handle to code in this assembly. The new modifier hides the
			// base class's own class_ref, so callers typed as this class get this enum's class
			// rather than the base's.
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Returning _members lets the inherited Java.Lang.Enum and Java.Lang.Object members
		// dispatch through this class's peer table instead of the base's.
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		// ThresholdClass and ThresholdType tell the base class which Java class and which managed
		// type this binding stands for. The runtime checks them when it chooses how inherited
		// calls are dispatched.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// The runtime calls this to wrap an existing Java reference, as GetObject does in each getter;
	/// transfer says whether the wrapper takes over that reference. Because it is internal on a
	/// sealed class, code outside this assembly can get instances only through the getters, ValueOf
	/// and Values.
	/// </summary>
	internal ProcessingStatusResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;", "")]
	public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse ValueOf (string? value)
	{
		// NewString makes a Java string local reference from value. That reference is not owned by
		// any wrapper, so it has to be released by hand, which the finally block does.
		var native_value = global::Android.Runtime.JNIEnv.NewString (value);
		// The method key is the Java method name, a dot, and its JNI signature: one String
		// parameter, returning this enum type.
		const string __id = "valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;";
		try {
			// stackalloc keeps the one-element argument array on the stack, which is why the
			// method is unsafe. The array lives only for this call.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Java's valueOf matches the constant name exactly and throws for a name it does not
			// know. That Java exception propagates out of this call after the finally block has
			// run.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Example: ValueOf("SUCCESS") returns the same Java constant that the Success getter
			// reads, because both use the Java name. ValueOf("Success") fails, because the match
			// is on the exact upper-case Java name.
			return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Deleting the string reference in finally frees it whether the call returned or
			// threw. Without this, each call would leave a local reference behind in the current
			// JNI frame.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProcessingStatusResponse']/method[@name='values' and count(parameter)=0]"
	[Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;", "")]
	public static unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse[] Values ()
	{
		// values takes no parameters, so the call below passes null instead of an argument array.
		const string __id = "values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;";
		try {
			// Java's values() returns a new array of all constants in their Java declaration
			// order. That order has nothing to do with the alphabetical order of the properties
			// above.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray converts the Java array into a managed array, wraps each element as this
			// type, and takes over the array's local reference. The cast is needed because
			// GetArray returns a general Array.
			return (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse));
		} finally {
		}
	}
}
