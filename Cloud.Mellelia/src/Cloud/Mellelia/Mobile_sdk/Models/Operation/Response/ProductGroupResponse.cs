/*
 * Wraps a Java response object that carries one Ids value, so managed code can build it and read
 * that value back across JNI. Both public constructors create the Java object and bind it to this
 * peer through _members. The Ids getter calls the Java accessor on demand, so nothing is stored on
 * the managed side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response;

// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductGroupResponse']"
[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/ProductGroupResponse", DoNotGenerateAcw=true)]
public class ProductGroupResponse : global::Java.Lang.Object {

	/// <summary>
	/// The JniPeerMembers table for this Java class. The constructors and the Ids getter resolve
	/// their JNI IDs through it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/ProductGroupResponse", typeof (ProductGroupResponse));

	internal static new IntPtr class_ref {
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
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// The runtime uses this to wrap an existing Java object, for example one returned by a Java
	/// getter. It is protected so a managed subclass can pass the same handle and ownership
	/// through.
	/// </summary>
	protected ProductGroupResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductGroupResponse']/constructor[@name='ProductGroupResponse' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe ProductGroupResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Handle is already set when a Java instance came first and this constructor is only
		// giving it a managed peer. Returning here keeps a second Java object from being created.
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniObjectReference o;
			// Passing the runtime type lets a managed subclass be created as its own registered
			// Java class rather than as this one.
			o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The handle must be bound to this peer before FinishCreateInstance, which completes
			// construction with this object as its target.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		} finally {
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductGroupResponse']/constructor[@name='ProductGroupResponse' and count(parameter)=1 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids']]"
	[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
	public unsafe ProductGroupResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The managed ids is turned into its Java reference and passed as the single
			// constructor argument.
			__args [0] = new JniArgumentValue (ids);
			JniObjectReference o;
			o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this.GetType (), __args);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
		} finally {
			// KeepAlive keeps ids reachable until the JNI calls finish. Otherwise finalization
			// could release its Java reference while the constructor is still using it.
			global::System.GC.KeepAlive (ids);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductGroupResponse']/method[@name='getIds' and count(parameter)=0]"
	public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
		[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
		get {
			const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
			try {
				// A nonvirtual invoke calls this class's getIds even if a Java subclass overrides
				// it. Each read makes a new JNI call, and a null Java result comes back as null,
				// which the nullable return type allows.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}

}
