/*
 * Gives managed code a typed reference to a Java ECommerceEvent object. It holds no per-instance
 * state of its own; the class handle and managed type all come from the static _members table,
 * which every instance shares.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Metrica.Ecommerce {

	// An e-commerce event reported through IReporter.reportECommerce.
	[global::Android.Runtime.Register ("com/yandex/metrica/ecommerce/ECommerceEvent", DoNotGenerateAcw=true)]
	public class ECommerceEvent : global::Java.Lang.Object {

		/// <summary>
		/// Built when the type is first initialised, before any property below is read.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/metrica/ecommerce/ECommerceEvent", typeof (ECommerceEvent));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// JniPeerMembers hands the shared table to the runtime for method and field lookups.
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

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing reference only; there is no public way to create one.
		/// </summary>
		protected ECommerceEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
