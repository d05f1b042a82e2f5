/*
 * Gives .NET a typed peer for the Java class org/koin/androidx/scope/ComponentActivityExtKt. It
 * binds none of the class's methods; its members only report the JNI class handle and managed type
 * held in _members.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Androidx.Scope {
	[Register ("org/koin/androidx/scope/ComponentActivityExtKt", DoNotGenerateAcw=true)]
	public sealed class ComponentActivityExtKt : global::Java.Lang.Object {
		/// <summary>
		/// Same handle as ThresholdClass; both read the peer type resolved by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type returned here is the one passed to XAPeerMembers,
		/// typeof(ComponentActivityExtKt).
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the runtime, with transfer saying whether this object takes over
		/// javaReference.
		/// </summary>
		internal ComponentActivityExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members =
			new XAPeerMembers ("org/koin/androidx/scope/ComponentActivityExtKt", typeof (ComponentActivityExtKt));
	}
}
