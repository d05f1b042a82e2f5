/*
 * Wraps a Java request object that carries an Ids value, so it can be created empty or from an Ids
 * instance and read back through its Ids property. Both constructors and the getter resolve the
 * Java class and method IDs through the shared static _members table. Construction follows a fixed
 * sequence: skip if a handle exists, create the Java instance, bind the handle, then finish the
 * Java constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='PoolRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/PoolRequest", DoNotGenerateAcw=true)]
	public partial class PoolRequest : global::Java.Lang.Object {

		/// <summary>
		/// JNI class handle for this Java class, held by _members; new hides the one inherited from
		/// Java.Lang.Object.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			// The base peer compares ThresholdClass and ThresholdType with the instance's actual
			// type to decide whether method calls on a managed subclass use virtual or nonvirtual
			// dispatch.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object, for example when the Java side
		/// returns one of these requests.
		/// </summary>
		protected PoolRequest (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='PoolRequest']/constructor[@name='PoolRequest' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PoolRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object was already created and bound, so the
			// constructor must not create a second one.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// StartCreateInstance uses GetType() so a managed subclass gets its own Java class;
			// SetHandle must take the local reference before FinishCreateInstance runs the "()V"
			// constructor.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='PoolRequest']/constructor[@name='PoolRequest' and count(parameter)=1 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
		public unsafe PoolRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the raw handle goes into the argument block; a null ids becomes
				// IntPtr.Zero, a Java null, rather than throwing here.
				__args [0] = new JniArgumentValue (ids == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				// The descriptor selects the one-argument Java constructor and must match its
				// signature exactly, or creation fails at runtime.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
			} finally {
				// KeepAlive keeps the ids wrapper reachable until both JNI calls return; otherwise
				// it could be collected and its handle released while __args still holds that raw
				// value.
				global::System.GC.KeepAlive (ids);
			}
		}

		/// <summary>
		/// Per-type table that caches the Java class and the constructor and getter method IDs used
		/// above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/PoolRequest", typeof (PoolRequest));

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='PoolRequest']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids Ids {
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
			
				// A nonvirtual call runs this Java class's getIds even if a Java subclass
				// overrides it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// If Java returns null, GetObject yields null despite the non-nullable return
				// type; TransferLocalRef makes the wrapper take over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
