/*
 * Wraps a Java request object holding an Ids value, with an empty constructor, a constructor
 * taking Ids, and an Ids property that reads it back from Java. All of them resolve the Java class
 * and method IDs through the shared static _members table. Each constructor first checks whether a
 * Java object is already bound, then creates it, binds its handle and finishes the Java
 * constructor, in that order.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ProductCategoryRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest", DoNotGenerateAcw=true)]
	public partial class ProductCategoryRequest : global::Java.Lang.Object {

		/// <summary>
		/// JNI class handle of this Java class, held by _members; new hides the inherited class_ref
		/// so this type's own class is returned.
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
			// These two overrides let the base peer tell a plain instance from a managed subclass
			// when it picks virtual or nonvirtual dispatch for Java calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime entry point for wrapping a Java object that already exists; transfer states
		/// whether the wrapper owns the given reference.
		/// </summary>
		protected ProductCategoryRequest (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ProductCategoryRequest']/constructor[@name='ProductCategoryRequest' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ProductCategoryRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returning when a handle is already set avoids building a second Java object for a
			// peer the runtime has already bound.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// GetType() lets managed subclasses create their own Java class; the local reference
			// is handed to SetHandle before FinishCreateInstance completes the "()V" constructor.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ProductCategoryRequest']/constructor[@name='ProductCategoryRequest' and count(parameter)=1 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", "")]
		public unsafe ProductCategoryRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ids is passed as IntPtr.Zero, so the Java constructor receives null and
				// decides how to treat it.
				__args [0] = new JniArgumentValue (ids == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				// The "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V" descriptor picks the
				// one-argument Java constructor; a mismatch with the Java signature fails only at
				// runtime.
				global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;)V", this, __args);
			} finally {
				// Keeps the ids wrapper alive until the Java constructor has returned, since
				// __args holds only its raw handle and collection could release that handle early.
				global::System.GC.KeepAlive (ids);
			}
		}

		/// <summary>
		/// Shared table for this Java class that caches the class handle and the method IDs the
		/// constructors and getter use.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/ProductCategoryRequest", typeof (ProductCategoryRequest));

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='ProductCategoryRequest']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids Ids {
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
			
				// Calls getIds nonvirtually, so this class's Java implementation runs even when a
				// Java subclass overrides the getter.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// A null result from Java becomes a null managed value although the property type
				// is non-nullable; TransferLocalRef hands the returned local reference to the
				// wrapper.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
