/*
 * Wraps a Java request object that carries an Ids value. Managed code can create one empty or with
 * given ids and read the ids back. Each constructor creates the Java object in three steps through
 * the shared _members table: StartCreateInstance makes the Java object, SetHandle binds it to this
 * wrapper, and FinishCreateInstance completes the pairing. The Ids getter calls the Java getIds
 * method directly and wraps whatever it returns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ExternalPromoActionRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/ExternalPromoActionRequest", DoNotGenerateAcw=true)]
	public class ExternalPromoActionRequest : global::Java.Lang.Object {

		/// <summary>
		/// The Java class handle resolved by _members. It is marked new because it hides the
		/// inherited member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the inherited Java.Lang.Object members resolve against this class's member
			// table.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports this Java class handle to the base class, together with ThresholdType below.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object instead of creating one; transfer says whether
		/// this wrapper takes ownership of the reference.
		/// </summary>
		protected ExternalPromoActionRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}


		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ExternalPromoActionRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this wrapper is already bound to a Java object, so creating a
			// second Java object is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			// The no-argument Java constructor takes nothing, so the argument pointer is null.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
		public unsafe ExternalPromoActionRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ids is passed to Java as a null reference; this constructor does not
				// reject it.
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
			} finally {
				// Keeps ids reachable until after the Java call, so its handle is not released
				// while Java still uses it.
				global::System.GC.KeepAlive (ids);
			}
		}

		/// <summary>
		/// Must name the same Java class that the constructors and getIds signatures refer to.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/ExternalPromoActionRequest", typeof (ExternalPromoActionRequest));

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ExternalPromoActionRequest']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				// A nonvirtual call runs getIds as declared in this Java class, not an override in
				// a Java subclass.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// A null result from Java becomes a null property value, matching the nullable
				// return type.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
