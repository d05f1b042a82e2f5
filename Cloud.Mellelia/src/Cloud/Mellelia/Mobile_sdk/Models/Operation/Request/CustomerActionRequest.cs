/*
 * Wraps a Java request that carries a CustomFields value, so managed code can create one and read
 * the value back through JNI. A static member table keyed by the Java class name serves both
 * constructors and the getter. Each constructor creates the Java object and binds it to this
 * wrapper. The getter wraps the reference Java returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
	[Register ("cloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest", DoNotGenerateAcw=true)]
	public class CustomerActionRequest : global::Java.Lang.Object
	{

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base class which Java class and managed
			// type this wrapper stands for, both read from the member table.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; the transfer flag says whether this wrapper owns the
		/// passed reference.
		/// </summary>
		protected CustomerActionRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/CustomerActionRequest", typeof (CustomerActionRequest));
		[Register (".ctor", "()V", "")]
		public unsafe CustomerActionRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already bound, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// No argument block is needed here, so null is passed to both the start and the finish
			// call.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V", "")]
		public unsafe CustomerActionRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null customFields is sent as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V", this, __args);
			} finally {
				// Keeps customFields reachable until the Java constructor has run, so its handle
				// stays valid.
				GC.KeepAlive (customFields);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? CustomFields {
			[Register ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get {
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				try {
					// Calls getCustomFields non-virtually and wraps the returned local reference,
					// taking ownership of it; null from Java gives null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
