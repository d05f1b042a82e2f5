/*
 * Provides a managed wrapper for Java Scope objects. Static state is limited to _members;
 * class_ref and the threshold properties both read its class handle, so changing the JNI name
 * there changes what all of them resolve.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Scope {

	/// <summary>
	/// Binds the Java Scope: a Koin scope that owns scoped instances.
	/// </summary>
	[global::Android.Runtime.Register ("org/koin/core/scope/Scope", DoNotGenerateAcw=true)]
	public class Scope : global::Java.Lang.Object {

		/// <summary>
		/// Uses slash-separated JNI form; typeof(Scope) lets ThresholdType report this wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/scope/Scope", typeof (Scope));

		/// <summary>
		/// Internal accessor for other bindings in this assembly that need the raw class handle.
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
		/// Takes an existing Java reference; transfer says who owns it afterwards.
		/// </summary>
		protected Scope (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
