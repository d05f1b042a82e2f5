/*
 * Wraps a Java object that pairs an Ids value with a name, giving read access through getters and
 * two ways to create a new Java instance. Each getter calls the Java getter non-virtually through
 * the shared _members table and converts the returned local reference. The public constructors
 * create the Java object and attach it to this peer, while the protected one adopts an existing
 * reference.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response
{
	[Register ("cloud/mellelia/mobile_sdk/models/operation/response/AreaResponse", DoNotGenerateAcw = true)]
	public class AreaResponse : global::Java.Lang.Object
	{
		/// <summary>
		/// Java class name used to look up the getters and constructors; it must stay equal to the
		/// Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/AreaResponse", typeof (AreaResponse));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Adopts a Java reference made elsewhere, such as one returned by a getter on another
		/// wrapper; no Java constructor runs.
		/// </summary>
		protected AreaResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// A null Java reference gives null; otherwise the result is a peer for the Java
				// Ids object.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public string? Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Copies the Java string into a managed string and frees the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register (".ctor", "()V", "")]
		public unsafe AreaResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops if a Java object is already attached, so a second one is not created.
			if (Handle != IntPtr.Zero)
				return;
			const string __id = "()V";
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V", "")]
		public unsafe AreaResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, string? name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// name is the only argument that needs a new local reference; ids already has a handle
			// and is only borrowed for the call.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null ids is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new JniArgumentValue (native_name);
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Deletes the string this method created, and keeps ids alive until the Java
				// constructor has read its handle, even if construction throws.
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (ids);
			}
		}
	}
}
