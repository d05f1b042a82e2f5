/*
 * Wraps the Result class nested in the Java IParamsCallback interface. Unlike the Reason enums it
 * is an ordinary, unsealed object with a protected constructor, so managed subclasses are
 * possible, but every constructor wraps an existing Java reference rather than creating one. The
 * static _members table serves all lookups.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Metrica {

	// The parameters a params request returned.
	[global::Android.Runtime.Register ("com/yandex/metrica/IParamsCallback$Result", DoNotGenerateAcw=true)]
	public class ParamsCallbackResult : global::Java.Lang.Object {

		/// <summary>
		/// $ names Result as a member type of IParamsCallback.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/metrica/IParamsCallback$Result", typeof (ParamsCallbackResult));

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
			// Gives the same handle as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Reachable only from subclasses; transfer says who owns javaReference.
		/// </summary>
		protected ParamsCallbackResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
