/*
 * Wraps Java Level objects for managed code; every property below reads one cached member table,
 * so all lookups stay tied to a single JNI class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Logger {

	/// <summary>
	/// Binds the Java enum of SDK log levels that Mellelia.SetLogLevel takes; its constants are static fields.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/logger/Level", DoNotGenerateAcw=true)]
	public sealed class Level : global::Java.Lang.Enum {

		/// <summary>
		/// Resolves the Java class once and caches its member IDs; the JNI name must match the
		/// Register attribute exactly, or the class cannot be found.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/logger/Level", typeof (Level));

		/// <summary>
		/// Gives other types in this assembly the raw jclass handle from the cache, with no second
		/// lookup.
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
		/// Paired with ThresholdType, this lets the runtime tell a plain wrapper of this class from
		/// a managed subclass when it dispatches a call.
		/// </summary>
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
		/// The only constructor wraps a Java constant that already exists, and transfer says
		/// whether the wrapper takes over the JNI reference. It is internal, so only this assembly
		/// can wrap a Level.
		/// </summary>
		internal Level (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
