/*
 * Wraps a Java UserProfile object on the managed side. Every query about its class goes through
 * the static _members table, created once from the JNI name and typeof(UserProfile); instances add
 * no fields of their own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Metrica.Profile {

	// The user profile attributes reported through IReporter.reportUserProfile.
	[global::Android.Runtime.Register ("com/yandex/metrica/profile/UserProfile", DoNotGenerateAcw=true)]
	public class UserProfile : global::Java.Lang.Object {

		/// <summary>
		/// Must match the Java class exactly, including its profile package.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/metrica/profile/UserProfile", typeof (UserProfile));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// JniPeerMembers is hidden from debugger and editor views and returns the shared table.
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
			// Reports UserProfile itself, the type recorded in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class who owns it.
		/// </summary>
		protected UserProfile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
