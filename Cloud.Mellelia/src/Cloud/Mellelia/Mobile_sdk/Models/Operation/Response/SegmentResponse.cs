/*
 * Exposes a Java segment record, which carries only an Ids object, to .NET as a managed peer. A
 * new object is built by passing the Ids wrapper's handle, or a Java null, in a one-slot JNI
 * argument array through StartCreateInstance, SetHandle and FinishCreateInstance in that order.
 * The Ids getter calls the Java method through the shared _members table and turns the returned
 * reference back into a managed Ids wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='SegmentResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/SegmentResponse", DoNotGenerateAcw=true)]
	public partial class SegmentResponse : global::Java.Lang.Object {
		/// <summary>
		/// Per-class lookup table, keyed by the JNI class name, that every constructor and getter
		/// here uses to find Java members.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/SegmentResponse", typeof (SegmentResponse));

		/// <summary>
		/// Handle of the Java class held by _members; `new` hides the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base Java.Lang.Object machinery at this class's member table, not the base
		/// one.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle that the base runtime compares against the object's actual type when
		/// choosing how to dispatch.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass for that same check.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists under the given ownership mode, with no Java
		/// construction.
		/// </summary>
		protected SegmentResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='SegmentResponse']/constructor[@name='SegmentResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SegmentResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a handle is already bound, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Ownership of the new local reference passes to this wrapper, which must happen
				// before FinishCreateInstance receives `this`.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='SegmentResponse']/constructor[@name='SegmentResponse' and count(parameter)=1 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
		public unsafe SegmentResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit: an already bound handle means the Java side was built elsewhere.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Ids is passed as a Java null (IntPtr.Zero); otherwise the wrapper's own
				// handle is passed, not a copy.
				__args [0] = new JniArgumentValue (ids == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
			} finally {
				// Keeps the Ids wrapper alive until the Java constructor has used its handle.
				global::System.GC.KeepAlive (ids);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='SegmentResponse']/method[@name='getIds' and count(parameter)=0]"
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					// Calls this class's own Java getIds nonvirtually; GetObject then takes over
					// the returned local reference, and a Java null yields null.
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
