/*
 * Exposes a Java discount-card object to C# as a peer. Construction creates the Java object
 * through JNI, and every property reads a value back by calling the matching Java getter. All JNI
 * lookups go through the single static _members table, keyed by the Java class name, which the
 * class_ref, JniPeerMembers and Threshold members also hand out. The public constructors create a
 * new Java object unless a handle is already set, while the protected constructor wraps one that
 * already exists. The managed class keeps no fields for the four constructor values, so every
 * getter goes back across JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	[global::Android.Runtime.RegisterAttribute ("cloud/mellelia/mobile_sdk/models/operation/response/DiscountCardResponse", DoNotGenerateAcw=true)]
	public class DiscountCardResponse : global::Java.Lang.Object {

		/// <summary>
		/// JNI class reference for the Java type, read from _members; it hides the class_ref
		/// declared on the base Java.Lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Reports this type's lookup table to the runtime and the base class; it must be the
			// same _members instance used below so all lookups resolve against one Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Java class this binding stands for, taken from _members and paired with
			// ThresholdType below.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Managed type registered for the Java class in _members, here DiscountCardResponse
			// itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, as when a Java method returns one; transfer
		/// says whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected DiscountCardResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the JNI class name to this managed type; every constructor and getter finds its
		/// Java member by signature string through this table, so a signature that does not match
		/// the Java class fails at lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/DiscountCardResponse", typeof (DiscountCardResponse));

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe DiscountCardResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and this managed peer is
			// being attached to it, so creating another Java object would leave two objects for
			// one peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;


			try {

				// The runtime type is passed rather than typeof(DiscountCardResponse), so a
				// managed subclass is created as its own Java class.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// TransferLocalRef hands the new local reference to this wrapper as its handle;
				// the handle is set before FinishCreateInstance so the peer is attached by the
				// time construction completes.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Lcloud/mellelia/mobile_sdk/models/operation/response/StatusResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/TypeResponse;)V", "")]
		public unsafe DiscountCardResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.StatusResponse? status, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.TypeResponse? type) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the no-argument constructor when a handle was set before this
			// body ran.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Four slots, one per parameter, in the same order as the JNI signature; a null
				// argument becomes IntPtr.Zero, which Java receives as null. For example, new
				// DiscountCardResponse(ids, null, status, null) passes Java nulls for customFields
				// and type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				__args [2] = new JniArgumentValue ((status == null) ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
				__args [3] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Lcloud/mellelia/mobile_sdk/models/operation/response/StatusResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/TypeResponse;)V", ((object) this).GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Lcloud/mellelia/mobile_sdk/models/operation/response/StatusResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/TypeResponse;)V", this, __args);
			} finally {
				// Keeps each argument wrapper reachable until the JNI calls return, so its Java
				// reference cannot be released while Java still reads it; this runs even if
				// construction throws.
				global::System.GC.KeepAlive (ids);
				global::System.GC.KeepAlive (customFields);
				global::System.GC.KeepAlive (status);
				global::System.GC.KeepAlive (type);
			}
		}

		/// <summary>
		/// Calls getCustomFields on the Java object on every read; nonvirtual invocation runs this
		/// class's Java getter even when the object is a Java subclass.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? CustomFields {
			[global::Android.Runtime.RegisterAttribute ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get {
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject with TransferLocalRef takes over the returned local reference and
					// yields a wrapper for it, or null when the handle is zero.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same getter pattern as CustomFields, for getIds.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			[global::Android.Runtime.RegisterAttribute ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern for getStatus; the result is a StatusResponse peer from this namespace.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.StatusResponse? Status {
			[global::Android.Runtime.RegisterAttribute ("getStatus", "()Lcloud/mellelia/mobile_sdk/models/operation/response/StatusResponse;", "")]
			get {
				const string __id = "getStatus.()Lcloud/mellelia/mobile_sdk/models/operation/response/StatusResponse;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.StatusResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern for getType; this property is separate from object.GetType(), which still
		/// reports the managed type.
		/// </summary>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.TypeResponse? Type {
			[global::Android.Runtime.RegisterAttribute ("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/TypeResponse;", "")]
			get {
				const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/response/TypeResponse;";
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.TypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
