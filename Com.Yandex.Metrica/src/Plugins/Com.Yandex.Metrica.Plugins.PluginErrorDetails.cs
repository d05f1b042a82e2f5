/*
 * Wraps a Java PluginErrorDetails object for managed code. Like the other bindings here, it keeps
 * a single static _members table that the class handle, peer members and both thresholds read
 * from, so they always name the same class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Metrica.Plugins {

	// An error reported by a plugin (e.g. a managed crash) through IPluginReporter.
	[global::Android.Runtime.Register ("com/yandex/metrica/plugins/PluginErrorDetails", DoNotGenerateAcw=true)]
	public class PluginErrorDetails : global::Java.Lang.Object {

		/// <summary>
		/// The JNI string is in slash form and names the class in its plugins package.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/metrica/plugins/PluginErrorDetails", typeof (PluginErrorDetails));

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
			// Same handle as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so only subclasses call it, always with an existing Java reference and its
		/// ownership mode.
		/// </summary>
		protected PluginErrorDetails (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
