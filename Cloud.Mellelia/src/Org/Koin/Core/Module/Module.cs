/*
 * Wraps a Java Module object so managed code can hold it. Each property here is a thin read of the
 * static _members table, which is built once from the JNI class name and the managed type and
 * shared by all instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Module {

	/// <summary>
	/// Binds the Java Module: a set of Koin definitions loaded into a container.
	/// </summary>
	[global::Android.Runtime.Register ("org/koin/core/module/Module", DoNotGenerateAcw=true)]
	public class Module : global::Java.Lang.Object {

		/// <summary>
		/// Static and readonly: one table per type, never replaced.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/module/Module", typeof (Module));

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

		/// <summary>
		/// Returns the managed type recorded in _members, which is Module itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so a wrapper is only made by subclasses, always around an existing Java
		/// reference.
		/// </summary>
		protected Module (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
