/*
 * Wraps the Java class cloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest as a
 * managed peer object. It offers a no-argument constructor and one taking two Operation.DateTime
 * values and an Ids value, plus three read-only properties that read those values back from the
 * Java object. Construction and property reads all go through the static _members table, which
 * finds the Java constructor or getter by its JNI signature string.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest", DoNotGenerateAcw=true)]
	public class PromoCodeRequest : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle from _members, hiding the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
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
		/// Wraps an existing Java reference, for example one handed back from Java; transfer says
		/// whether the peer takes ownership of it.
		/// </summary>
		protected PromoCodeRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PromoCodeRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, so no new one is created.
			if (base.Handle != IntPtr.Zero)
				return;

			// The "()V" signature takes no arguments, so null is passed instead of an argument
			// array.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
		public unsafe PromoCodeRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? availableFromDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? availableTillDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (base.Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Each null argument becomes IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((availableFromDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) availableFromDateTimeUtc).Handle);
				__args [1] = new JniArgumentValue ((availableTillDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) availableTillDateTimeUtc).Handle);
				__args [2] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				// The signature fixes the argument order (from date, till date, ids); __args must
				// follow it exactly.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
			} finally {
				// Keeps the three managed wrappers alive until the JNI calls finish, because
				// __args holds only their raw handles.
				global::System.GC.KeepAlive (availableFromDateTimeUtc);
				global::System.GC.KeepAlive (availableTillDateTimeUtc);
				global::System.GC.KeepAlive (ids);
			}
		}

		/// <summary>
		/// Calls getAvailableFromDateTimeUtc without virtual dispatch on every read and adopts the
		/// returned local reference; a null result gives null.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? AvailableFromDateTimeUtc {
			[global::Android.Runtime.Register ("getAvailableFromDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getAvailableFromDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? AvailableTillDateTimeUtc {
			[global::Android.Runtime.Register ("getAvailableTillDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getAvailableTillDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Like the date getters, each access makes a fresh JNI call and returns null if Java
		/// returns null.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static lookup table for this Java class; the class name must match the Register
		/// attribute or every constructor and getter lookup would resolve against the wrong class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/PromoCodeRequest", typeof (PromoCodeRequest));
	}
}
