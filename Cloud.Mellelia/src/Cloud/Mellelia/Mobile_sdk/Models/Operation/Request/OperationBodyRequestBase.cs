/*
 * Exposes an abstract Java class to managed code as a peer type, with every member resolving its
 * Java class and constructor through the shared static _members table. The parameterless
 * constructor creates the Java object and binds it to this managed instance, and managed
 * subclasses reach Java through the same path. The invoker class gives the runtime a concrete type
 * to use when a Java instance typed only as this abstract class has to be wrapped.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OperationBodyRequestBase']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/OperationBodyRequestBase", DoNotGenerateAcw=true)]
	public abstract partial class OperationBodyRequestBase : global::Cloud.Mellelia.Mobile_sdk.Models.Operation.OperationBodyRequestBaseInternal {

		/// <summary>
		/// Hides the base class's class_ref so code in this type gets the JNI class handle of this
		/// Java class rather than the parent's; the handle is held by _members, not by the caller.
		/// </summary>
		internal new static nint class_ref {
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
			// ThresholdClass and ThresholdType name the Java class and managed type this peer
			// binds; the base peer compares them with the instance's real type when choosing
			// between virtual and nonvirtual dispatch.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes over the passed reference or only borrows it.
		/// </summary>
		protected OperationBodyRequestBase (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='OperationBodyRequestBase']/constructor[@name='OperationBodyRequestBase' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe OperationBodyRequestBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, as when Java code created it
			// and the runtime is activating its managed peer, so creating another here would leave
			// two Java objects for one wrapper.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// These three steps must run in this order: StartCreateInstance uses GetType() so a
			// managed subclass gets its own Java class, SetHandle takes ownership of the returned
			// local reference, and only then does FinishCreateInstance complete the "()V"
			// construction on that handle.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Per-type cache of the Java class and member lookups, keyed by the JNI class name; every
		/// property and constructor above resolves through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/OperationBodyRequestBase", typeof (OperationBodyRequestBase));
	}

	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/OperationBodyRequestBase", DoNotGenerateAcw=true)]
	internal partial class OperationBodyRequestBaseInvoker : OperationBodyRequestBase {

		/// <summary>
		/// Concrete wrapper the runtime instantiates when a Java object known only as the abstract
		/// base must be surfaced to managed code; it adds nothing beyond its own peer table.
		/// </summary>
		public OperationBodyRequestBaseInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A separate table keyed by the invoker's type, so ThresholdType reports
		/// OperationBodyRequestBaseInvoker and wrapped instances are not mistaken for managed
		/// subclasses.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/OperationBodyRequestBase", typeof (OperationBodyRequestBaseInvoker));
	}
}
