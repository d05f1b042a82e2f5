/*
 * Wraps a Java request object that carries an Ids value, so managed code can create one and read
 * its Ids back through JNI. A static member table keyed by the Java class name resolves every
 * constructor and getter call. Constructors create the Java object and bind its handle to this
 * wrapper. The Ids getter asks the Java object for its value and wraps the returned reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
	[Register ("cloud/mellelia/mobile_sdk/models/operation/request/CashdeskRequest", DoNotGenerateAcw=true)]
	public class CashdeskRequest : global::Java.Lang.Object
	{

		/// <summary>
		/// Handle of the Java class itself, taken from the shared member table rather than from any
		/// instance.
		/// </summary>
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; the ownership flag decides whether this wrapper
		/// takes over the passed reference.
		/// </summary>
		protected CashdeskRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/CashdeskRequest", typeof (CashdeskRequest));
		[Register (".ctor", "()V", "")]
		public unsafe CashdeskRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object exists for this wrapper, so
			// creating another would leave two Java objects for one managed one.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
		public unsafe CashdeskRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ids becomes IntPtr.Zero, so the Java constructor receives null.
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
			} finally {
				// Keeps the ids wrapper reachable until the JNI calls have finished, so its handle
				// is not released while Java still reads it.
				GC.KeepAlive (ids);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					// Calls the Java getter non-virtually, then wraps the returned local reference
					// and takes ownership of it; a null result gives null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
