/*
 * Wraps the Error enum nested in DeferredDeeplinkParametersListener, a separate type from
 * DeferredDeeplinkListenerError even though the shapes match. Only the runtime supplies instances,
 * since the class is sealed and its constructor internal; the static _members table backs every
 * member.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Metrica {

	// Why deferred deeplink parameters could not be loaded (a Java enum).
	[global::Android.Runtime.Register ("com/yandex/metrica/DeferredDeeplinkParametersListener$Error", DoNotGenerateAcw=true)]
	public sealed class DeferredDeeplinkParametersListenerError : global::Java.Lang.Enum {

		/// <summary>
		/// The part after $ names the nested enum; the JNI string alone decides which Java class
		/// _members resolves.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/metrica/DeferredDeeplinkParametersListener$Error", typeof (DeferredDeeplinkParametersListenerError));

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
			// Returns the class handle from _members, identical to class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing reference; transfer tells the base class who owns it.
		/// </summary>
		internal DeferredDeeplinkParametersListenerError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
