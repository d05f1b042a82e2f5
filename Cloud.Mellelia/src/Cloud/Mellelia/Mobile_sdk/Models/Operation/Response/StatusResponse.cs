/*
 * Exposes a Java status record holding an Ids object and a UTC timestamp to .NET as a managed
 * peer. The timestamp type is the SDK's own Cloud.Mellelia...Operation.DateTime wrapper, not
 * System.DateTime. A new object is created by packing both handles into a two-slot JNI argument
 * array and running StartCreateInstance, SetHandle and FinishCreateInstance in that order. Each
 * getter calls its Java method nonvirtually through the shared _members table and wraps the
 * returned reference in the matching managed type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='StatusResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/StatusResponse", DoNotGenerateAcw=true)]
	public partial class StatusResponse : global::Java.Lang.Object {
		/// <summary>
		/// Static table binding this class to its JNI name; the constructors and both getters
		/// resolve their Java members through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/StatusResponse", typeof (StatusResponse));

		/// <summary>
		/// Java class handle taken from _members; `new` hides the base member.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives inherited Java.Lang.Object behaviour this class's member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This binding's Java class, which the base runtime compares with the object's actual
		/// class when dispatching calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass for the same comparison.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java object with the given ownership instead of creating a new one.
		/// </summary>
		protected StatusResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='StatusResponse']/constructor[@name='StatusResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe StatusResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a subclass or the runtime has already attached a handle.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Binds the new local reference to this wrapper, which must happen before
				// FinishCreateInstance receives `this`.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='StatusResponse']/constructor[@name='StatusResponse' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.DateTime']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", "")]
		public unsafe StatusResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? dateTimeUtc) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already bound handle means the Java object exists, so neither argument is
			// marshalled.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Slot order must match the signature: Ids first, then DateTime. Swapping them
				// would pass each object to the wrong Java parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (ids == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				// A null timestamp is sent as a Java null (IntPtr.Zero); otherwise the DateTime
				// wrapper's existing handle is passed.
				__args [1] = new JniArgumentValue (dateTimeUtc == null ? IntPtr.Zero : ((global::Java.Lang.Object) dateTimeUtc).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;)V", this, __args);
			} finally {
				// Both wrappers must stay reachable until the Java constructor returns; if either
				// is collected early, its handle becomes invalid during the call.
				global::System.GC.KeepAlive (ids);
				global::System.GC.KeepAlive (dateTimeUtc);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? DateTimeUtc {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='StatusResponse']/method[@name='getDateTimeUtc' and count(parameter)=0]"
			[Register ("getDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
				try {
					// Nonvirtual call to this class's getDateTimeUtc; GetObject takes ownership of
					// the local reference and returns null when Java returns null.
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='StatusResponse']/method[@name='getIds' and count(parameter)=0]"
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					// Reads Ids the same way: a nonvirtual call, then GetObject wraps the result
					// or returns null.
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
