/*
 * Gives managed code an abstract handle for Java OperationBody objects. Because the class is
 * abstract, a concrete wrapper type must exist before the runtime can surface an instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation {

	/// <summary>
	/// Binds the abstract Java OperationBody; objects of Java subclasses without a binding are wrapped by OperationBodyInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/OperationBody", DoNotGenerateAcw=true)]
	public abstract class OperationBody : global::Java.Lang.Object {

		/// <summary>
		/// Caches lookup data for the abstract Java class; a concrete subclass wrapper keeps its
		/// own table for its own JNI name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/OperationBody", typeof (OperationBody));

		/// <summary>
		/// The jclass handle of the abstract base, shared through the cached peer type.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// A subclass wrapper overrides this with its own class. Calls bound here then go
		/// non-virtually to whichever class the object's threshold names.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type used in the runtime's dispatch check; for an abstract class, no object
		/// ever has exactly this runtime type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Constructors of concrete wrappers chain here; transfer is passed on unchanged to
		/// Java.Lang.Object.
		/// </summary>
		protected OperationBody (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
