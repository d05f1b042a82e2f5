/*
 * Lets managed code hold the SDK's Java RemoteMessage objects. A single cached member table
 * supplies the class handle and the dispatch thresholds used by the runtime.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Pushes {

	/// <summary>
	/// Binds the Java RemoteMessage: a push converted by a push service's handler.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/RemoteMessage", DoNotGenerateAcw=true)]
	public class RemoteMessage : global::Java.Lang.Object {

		/// <summary>
		/// Caches the lookup data for this JNI class for all instances; the name must match the
		/// Register attribute exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/RemoteMessage", typeof (RemoteMessage));

		/// <summary>
		/// Gives other bindings in this assembly the jclass handle without another JNI lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Inherited Java.Lang.Object members resolve through this table and so against
		/// RemoteMessage.
		/// </summary>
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

		/// <summary>
		/// Only a managed object whose type is exactly this one counts as a plain wrapper in the
		/// runtime's dispatch check.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java RemoteMessage. No public constructor exists, so managed code
		/// never creates one itself.
		/// </summary>
		protected RemoteMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
