/*
 * Wraps a Java point-of-contact record that holds an Ids object and a name. Like the other
 * response peers, its constructors create the Java object through JNI unless a handle is already
 * attached, and its getters read values back from Java on each access. The Ids argument is passed
 * as its existing handle, but the name is passed as a Java string made just for the call and
 * released right after.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	[global::Android.Runtime.RegisterAttribute ("cloud/mellelia/mobile_sdk/models/operation/response/IssuedPointOfContactResponse", DoNotGenerateAcw=true)]
	public class IssuedPointOfContactResponse : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference from _members.
		/// </summary>
		internal static new IntPtr class_ref {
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
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; the runtime calls it when a Java method returns one of
		/// these.
		/// </summary>
		protected IssuedPointOfContactResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Per-class lookup table used by every constructor and getter below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/IssuedPointOfContactResponse", typeof (IssuedPointOfContactResponse));

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe IssuedPointOfContactResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so only one Java object backs
			// this peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;


			try {

				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V", "")]
		public unsafe IssuedPointOfContactResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, string? name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Makes a Java string local reference from name before the try, so the finally block
			// can always delete it; a null name is passed as a Java null.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				// The name slot holds the temporary Java string rather than a wrapper's handle.
				__args [1] = new JniArgumentValue (native_name);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the temporary string; only ids needs KeepAlive, because name was never a
				// wrapper whose handle could be released early.
				JNIEnv.DeleteLocalRef (native_name);
				global::System.GC.KeepAlive (ids);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			[global::Android.Runtime.RegisterAttribute ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls getName and converts the returned Java string to a managed string; GetString takes
		/// over and releases the local reference, and a Java null gives null.
		/// </summary>
		public unsafe string? Name {
			[global::Android.Runtime.RegisterAttribute ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
