/*
 * Gives managed code a handle to Java CustomFields objects. It binds no Java fields or methods, so
 * callers can use only the inherited Java.Lang.Object members, which resolve through the cached
 * table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation {

	/// <summary>
	/// Binds the Java CustomFields: the extra fields of an entity in an operation.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/CustomFields", DoNotGenerateAcw=true)]
	public class CustomFields : global::Java.Lang.Object {

		/// <summary>
		/// Looked up once per process and shared by all instances. The JNI name here and in the
		/// Register attribute must stay in step.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/CustomFields", typeof (CustomFields));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the class's own table keeps base-class member calls from resolving against
		/// java.lang.Object instead.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Same handle as class_ref; the runtime uses it as the target class for non-virtual
			// calls made from a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// No public constructor exists, so managed code cannot create CustomFields and only wraps
		/// instances it receives from Java.
		/// </summary>
		protected CustomFields (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
