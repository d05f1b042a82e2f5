/*
 * Exposes a Java promo-action response to .NET as a managed wrapper. Each getter calls the
 * matching Java getter through JNI and converts the result into a .NET string, a managed wrapper,
 * or an IList of LimitResponse. All member lookups go through the static _members table by the
 * signature string in each __id. The public constructors create a new Java object, either empty or
 * from seven values including a list of limits, while the protected one wraps an existing Java
 * reference. Nothing is kept on the managed side, so every property read is a fresh call into
 * Java.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Cloud.Mellelia.Mobile_sdk.Models.Operation.Response;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	/// <summary>
	/// <para>Model of promo action response.</para>
	/// </summary>
	/// <java-name>cloud/mellelia/mobile_sdk/models/operation/response/PromoActionResponse</java-name>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PromoActionResponse", DoNotGenerateAcw=true)]
	public class PromoActionResponse : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle, taken from the shared _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's member table, so base-class JNI calls
		/// resolve against PromoActionResponse.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base runtime which Java class and managed type
		/// this wrapper level binds. Both come from _members, matching class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists, for example one handed back by a getter
		/// elsewhere. The transfer value decides whether this wrapper takes over the reference.
		/// </summary>
		protected PromoActionResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One member table for all instances. The class name must match the Register attribute
		/// above, and each __id is resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PromoActionResponse", typeof (PromoActionResponse));

		/// <summary>
		/// <para>Gets available additional action info.</para>
		/// </summary>
		/// <java-name>getCustomFields</java-name>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields CustomFields {
			// Called non-virtually with no arguments, so this class's Java getter runs even on a
			// subclass that overrides it. GetObject with TransferLocalRef takes over the local
			// reference, and a Java null becomes null.
			[Register ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get  {
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				try {
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>description</c> property.</summary>
		/// <java-name>description</java-name>
		public unsafe string Description {
			[Register ("getDescription", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getDescription.()Ljava/lang/String;";
				try {
					// GetString converts the Java string and releases the local reference, and a
					// Java null gives a null string.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// <para>Gets end date of promo action.</para>
		/// </summary>
		/// <java-name>getEndDateTimeUtc</java-name>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime EndDateTimeUtc {
			// The return type is the SDK's own DateTime wrapper, written fully qualified because
			// the file's using System would otherwise make DateTime ambiguous with
			// System.DateTime.
			[Register ("getEndDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get  {
				const string __id = "getEndDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
				try {
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>ids</c> property.</summary>
		/// <java-name>ids</java-name>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids Ids {
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get  {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// <para>Gets the list of restrictions for promo action.</para>
		/// </summary>
		/// <java-name>getLimits</java-name>
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse> Limits {
			// The Java getter returns a raw java.util.List, and JavaList.FromJniHandle wraps it as
			// an IList of LimitResponse while taking over the local reference. A Java null list
			// comes back as null rather than as an empty list.
			[Register ("getLimits", "()Ljava/util/List;", "")]
			get  {
				const string __id = "getLimits.()Ljava/util/List;";
				try {
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>name</c> property.</summary>
		/// <java-name>name</java-name>
		public unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getName.()Ljava/lang/String;";
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// <para>Gets the start date of promo action.</para>
		/// </summary>
		/// <java-name>getStartDateTimeUtc</java-name>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime StartDateTimeUtc {
			[Register ("getStartDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get  {
				const string __id = "getStartDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
				try {
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoActionResponse']/constructor[@name='PromoActionResponse' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PromoActionResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, so no second Java object is
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				JniObjectReference o;
				// Passing GetType() lets a managed subclass be created as its own Java type.
				// SetHandle binds the new reference before FinishCreateInstance completes the
				// constructor, and that order must hold.
				o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoActionResponse']/constructor[@name='PromoActionResponse' and count(parameter)=7 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='cloud.mellelia.mobile_sdk.models.operation.DateTime'] and parameter[5][@type='cloud.mellelia.mobile_sdk.models.operation.DateTime'] and parameter[6][@type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'] and parameter[7][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.models.operation.response.LimitResponse&gt;']]"
		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V", "")]
		public unsafe PromoActionResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, string? name, string? description, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? startDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? endDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse>? limits) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the no-argument constructor.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Strings become local JNI string references, and null becomes IntPtr.Zero.
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_description = JNIEnv.NewString (description);
			// The managed limits list is turned into a local reference to a java.util.List so it
			// can be passed as a single JNI argument. This reference is owned by this constructor
			// and released below.
			IntPtr native_limits = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse>.ToLocalJniHandle (limits);
			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V";
			try {
				// Seven slots, in signature order: ids, name, description, startDateTimeUtc,
				// endDateTimeUtc, customFields, limits. Swapping the two dates would not fail,
				// because both have the same JNI type, but it would silently exchange start and
				// end.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				// Wrapper arguments pass their existing handle, and a null wrapper passes
				// IntPtr.Zero, which Java sees as null.
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (native_description);
				__args [3] = new JniArgumentValue ((startDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) startDateTimeUtc).Handle);
				__args [4] = new JniArgumentValue ((endDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) endDateTimeUtc).Handle);
				__args [5] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				__args [6] = new JniArgumentValue (native_limits);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Deletes the three local references created in this constructor, whether the Java
				// call succeeded or threw. The wrapper arguments' handles are not deleted here,
				// because this constructor does not own them.
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_description);
				JNIEnv.DeleteLocalRef (native_limits);
				// KeepAlive holds each managed argument reachable until after the Java call, so
				// its handle is not released while __args still refers to it.
				GC.KeepAlive (ids);
				GC.KeepAlive (startDateTimeUtc);
				GC.KeepAlive (endDateTimeUtc);
				GC.KeepAlive (customFields);
				GC.KeepAlive (limits);
			}
		}
	}
}
