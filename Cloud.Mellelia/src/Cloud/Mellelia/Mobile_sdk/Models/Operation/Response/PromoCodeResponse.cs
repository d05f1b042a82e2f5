/*
 * Wraps a Java promo-code model so .NET code can build one and read its values over JNI. Every
 * member goes through the shared static _members table, which is keyed by the Java class path and
 * caches constructor and method lookups. A constructor either adopts an existing Java handle or
 * allocates a new Java object and attaches it to this peer. Each getter calls the matching Java
 * accessor and wraps the returned local reference as a managed object. The class has no setters,
 * so values fixed at construction are only read back from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PromoCodeResponse", DoNotGenerateAcw=true)]
	public partial class PromoCodeResponse : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI handle of the Java class, taken from the shared member table. The table holds
		/// that reference, so callers should use it but not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's member table, so lookups made through the
		/// base resolve against this Java class and not a parent.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "Type is preserved via JniTypeManager")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and the managed type this binding
		/// level stands for. The runtime compares them with the object's actual type when it
		/// decides how to dispatch calls.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "Type is preserved via JniTypeManager")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass. Both come from the same _members entry, so the
		/// two cannot disagree.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "Type is preserved via JniTypeManager")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, without running any Java constructor. The
		/// transfer argument says whether this peer takes over the passed reference or leaves it
		/// with the caller.
		/// </summary>
		protected PromoCodeResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single lookup table shared by all instances. The class path string must match the Java
		/// class exactly, because every constructor and method lookup below resolves through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PromoCodeResponse", typeof (PromoCodeResponse));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/constructor[@name='PromoCodeResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PromoCodeResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created the object and is only now
			// attaching this managed peer. In that case no second Java object may be made.
			if (Handle != IntPtr.Zero)
				return;

			// Allocating for GetType() rather than for this class lets a managed subclass get an
			// instance of its own Java type.
			var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Attaching the handle before FinishCreateInstance ties this peer to the Java object
			// before construction completes. SetHandle takes over the local reference, so it is
			// not deleted here.
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction; the signature must be the same one passed to
			// StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/constructor[@name='PromoCodeResponse' and count(parameter)=11]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Ljava/lang/Boolean;Lcloud/mellelia/mobile_sdk/models/operation/response/UsedPointOfContactResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/response/IssuedPointOfContactResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", "")]
		public unsafe PromoCodeResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse? issueStatus, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PoolResponse? pool, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? availableFromDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? availableTillDateTimeUtc, global::Java.Lang.Boolean? isUsed, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.UsedPointOfContactResponse? usedPointOfContact, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? usedDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssuedPointOfContactResponse? issuedPointOfContact, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? issuedDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? blockedDateTimeUtc) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the parameterless constructor: an attached handle means the Java
			// object already exists.
			if (Handle != IntPtr.Zero)
				return;

			// Any argument may be null, and a null managed value reaches Java as a null reference.
			// For example, passing pool as null leaves slot 2 as IntPtr.Zero, so the Java
			// constructor sees a null pool.
			try {
				// Eleven stack slots, one per parameter. The slot order must follow the JNI
				// signature below, or Java receives values in the wrong parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				// Each slot holds the wrapper's raw JNI handle, a reference to the caller's Java
				// object, so Java sees that same object.
				__args [0] = new JniArgumentValue (((object) issueStatus) == null ? IntPtr.Zero : ((global::Java.Lang.Object) issueStatus).Handle);
				__args [1] = new JniArgumentValue (((object) ids) == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [2] = new JniArgumentValue (((object) pool) == null ? IntPtr.Zero : ((global::Java.Lang.Object) pool).Handle);
				__args [3] = new JniArgumentValue (((object) availableFromDateTimeUtc) == null ? IntPtr.Zero : ((global::Java.Lang.Object) availableFromDateTimeUtc).Handle);
				__args [4] = new JniArgumentValue (((object) availableTillDateTimeUtc) == null ? IntPtr.Zero : ((global::Java.Lang.Object) availableTillDateTimeUtc).Handle);
				// isUsed is a boxed java.lang.Boolean, so null is a third value distinct from
				// false.
				__args [5] = new JniArgumentValue (((object) isUsed) == null ? IntPtr.Zero : ((global::Java.Lang.Object) isUsed).Handle);
				__args [6] = new JniArgumentValue (((object) usedPointOfContact) == null ? IntPtr.Zero : ((global::Java.Lang.Object) usedPointOfContact).Handle);
				__args [7] = new JniArgumentValue (((object) usedDateTimeUtc) == null ? IntPtr.Zero : ((global::Java.Lang.Object) usedDateTimeUtc).Handle);
				__args [8] = new JniArgumentValue (((object) issuedPointOfContact) == null ? IntPtr.Zero : ((global::Java.Lang.Object) issuedPointOfContact).Handle);
				__args [9] = new JniArgumentValue (((object) issuedDateTimeUtc) == null ? IntPtr.Zero : ((global::Java.Lang.Object) issuedDateTimeUtc).Handle);
				__args [10] = new JniArgumentValue (((object) blockedDateTimeUtc) == null ? IntPtr.Zero : ((global::Java.Lang.Object) blockedDateTimeUtc).Handle);
				// This signature text must list the same eleven types, in the same order, as the
				// Register attribute and the __args slots.
				var __id = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Ljava/lang/Boolean;Lcloud/mellelia/mobile_sdk/models/operation/response/UsedPointOfContactResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/response/IssuedPointOfContactResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", GetType (), __args);
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Ljava/lang/Boolean;Lcloud/mellelia/mobile_sdk/models/operation/response/UsedPointOfContactResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/response/IssuedPointOfContactResponse;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", this, __args);
			} finally {
				// Keeps each wrapper reachable until the JNI calls finish. Without this, the
				// collector could finalize a wrapper whose raw handle still sits in __args and
				// release its Java reference mid-call. Running in finally also covers a Java
				// constructor that throws.
				global::System.GC.KeepAlive (issueStatus);
				global::System.GC.KeepAlive (ids);
				global::System.GC.KeepAlive (pool);
				global::System.GC.KeepAlive (availableFromDateTimeUtc);
				global::System.GC.KeepAlive (availableTillDateTimeUtc);
				global::System.GC.KeepAlive (isUsed);
				global::System.GC.KeepAlive (usedPointOfContact);
				global::System.GC.KeepAlive (usedDateTimeUtc);
				global::System.GC.KeepAlive (issuedPointOfContact);
				global::System.GC.KeepAlive (issuedDateTimeUtc);
				global::System.GC.KeepAlive (blockedDateTimeUtc);
			}
		}

		/// <summary>
		/// Each read calls into Java; nothing is cached in this class, so read once into a local
		/// when the value is needed several times.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime AvailableFromDateTimeUtc {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getAvailableFromDateTimeUtc' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAvailableFromDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				// __id joins the Java method name and its JNI signature; the member table uses it
				// as the key for the cached method lookup.
				const string __id = "getAvailableFromDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
			
				// A nonvirtual call runs this class's Java getter even when the object is a Java
				// subclass that overrides it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which
				// releases it. The null-forgiving mark only quiets the compiler, so a null from
				// Java still comes back as null.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same call-and-wrap path as AvailableFromDateTimeUtc; only the Java getter name differs.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime AvailableTillDateTimeUtc {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getAvailableTillDateTimeUtc' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAvailableTillDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getAvailableTillDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime BlockedDateTimeUtc {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getBlockedDateTimeUtc' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBlockedDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getBlockedDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
			
				// Any Java exception thrown by the getter propagates out of this call unchanged;
				// there is no handling here.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Returns the Ids wrapper for the promo code through the same nonvirtual call and
		/// local-reference transfer as the date getters.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids Ids {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getIds' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Returns the status object exactly as Java holds it; any interpretation of its contents
		/// lives in IssueStatusResponse.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse IssueStatus {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getIssueStatus' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getIssueStatus", "()Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;", "")]
			get {
				const string __id = "getIssueStatus.()Lcloud/mellelia/mobile_sdk/models/operation/response/IssueStatusResponse;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssueStatusResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Like the other DateTime getters, the returned value is a Java-side wrapper, not a
		/// System.DateTime, and may be null.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime IssuedDateTimeUtc {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getIssuedDateTimeUtc' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getIssuedDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getIssuedDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Counterpart of UsedPointOfContact for the issuing side; the two getters return different
		/// wrapper types.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssuedPointOfContactResponse IssuedPointOfContact {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getIssuedPointOfContact' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getIssuedPointOfContact", "()Lcloud/mellelia/mobile_sdk/models/operation/response/IssuedPointOfContactResponse;", "")]
			get {
				const string __id = "getIssuedPointOfContact.()Lcloud/mellelia/mobile_sdk/models/operation/response/IssuedPointOfContactResponse;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.IssuedPointOfContactResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Wraps the pool object the Java instance holds; it is the third argument of the
		/// eleven-argument constructor.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PoolResponse Pool {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getPool' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPool", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;", "")]
			get {
				const string __id = "getPool.()Lcloud/mellelia/mobile_sdk/models/operation/response/PoolResponse;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PoolResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime UsedDateTimeUtc {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getUsedDateTimeUtc' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getUsedDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				// The text in __id must equal the signature in the Register attribute above,
				// character for character, or the method lookup fails.
				const string __id = "getUsedDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same call-and-wrap path as the other getters. A null from Java comes back as null
		/// despite the non-nullable declared type.
		/// </summary>
		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.UsedPointOfContactResponse UsedPointOfContact {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='getUsedPointOfContact' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getUsedPointOfContact", "()Lcloud/mellelia/mobile_sdk/models/operation/response/UsedPointOfContactResponse;", "")]
			get {
				const string __id = "getUsedPointOfContact.()Lcloud/mellelia/mobile_sdk/models/operation/response/UsedPointOfContactResponse;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.UsedPointOfContactResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromoCodeResponse']/method[@name='isUsed' and count(parameter)=0]"
		[global::Android.Runtime.Register ("isUsed", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsUsed ()
		{
			// Returns a nullable Boolean, so null, false and true are three separate results. For
			// example, IsUsed()?.BooleanValue() == true treats null as not used.
			const string __id = "isUsed.()Ljava/lang/Boolean;";
		
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// Unlike the getters, there is no null-forgiving mark here, matching the nullable
			// return type.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
