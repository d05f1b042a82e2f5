/*
 * Wraps a Java promotion model that holds ids, a name string and a promotion type, letting .NET
 * code create one or read those values over JNI. All lookups go through the static _members table
 * keyed by the Java class path. A constructor either adopts an existing Java handle or allocates a
 * Java object for the runtime type and attaches it. The three-argument constructor converts the
 * name into a temporary Java string that it deletes after the call. Getters call the Java
 * accessors nonvirtually and wrap or convert what they return.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse", DoNotGenerateAcw=true)]
	public partial class PromotionResponse : global::Java.Lang.Object {
		/// <summary>
		/// Raw class handle held by _members; callers should not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes this class's member table to the base so its lookups resolve against this Java
		/// class.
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
		/// Used to wrap an existing Java object; no Java constructor runs.
		/// </summary>
		protected PromotionResponse (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by every instance; the class path must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse", typeof (PromotionResponse));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionResponse']/constructor[@name='PromotionResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PromotionResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle already exists, as when Java itself created the object.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates for GetType() so a managed subclass gets its own Java type, then attaches
			// the handle before construction finishes.
			var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionResponse']/constructor[@name='PromotionResponse' and count(parameter)=3]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;)V", "")]
		public unsafe PromotionResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, string? name, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse? type) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Converts name to a Java string local reference; a null name yields IntPtr.Zero,
			// which Java receives as null.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (((object) ids) == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				// Java code that stores the string holds its own reference, so deleting this local
				// one in finally leaves the stored value intact.
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (((object) type) == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				var __id = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;)V", GetType (), __args);
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				// The signature must list Ids, String and PromotionTypeResponse in the same order
				// as the __args slots.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;)V", this, __args);
			} finally {
				// Frees the temporary string even when construction throws. name needs no
				// KeepAlive because it was converted, not wrapped, while ids and type are wrappers
				// whose raw handles sat in __args.
				JNIEnv.DeleteLocalRef (native_name);
				global::System.GC.KeepAlive (ids);
				global::System.GC.KeepAlive (type);
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids Ids {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionResponse']/method[@name='getIds' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The nonvirtual call runs this class's getIds; the returned local reference
				// passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public string Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionResponse']/method[@name='getName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString converts the Java string into a .NET string and releases the local
				// reference. A Java null returns null despite the non-nullable type.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='PromotionResponse']/method[@name='getType' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;", "")]
			get {
				const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionTypeResponse;";
			
				// Returns the enum wrapper for the promotion type; compare it against
				// PromotionTypeResponse.External or Mellelia.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}
}
