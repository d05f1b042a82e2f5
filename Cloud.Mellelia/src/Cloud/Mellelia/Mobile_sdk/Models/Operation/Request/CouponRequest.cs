/*
 * Wraps a Java request that pairs an Ids value with a PoolRequest, so managed code can build one
 * and read both parts back through JNI. One static member table keyed by the Java class name
 * serves the constructors and both getters. Constructors create and bind the Java object only when
 * no handle is attached yet. The getters return wrappers around whatever the Java object hands
 * back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
	[Register ("cloud/mellelia/mobile_sdk/models/operation/request/CouponRequest", DoNotGenerateAcw=true)]
	public class CouponRequest : global::Java.Lang.Object
	{

		/// <summary>
		/// Java class handle shared by every instance, read from the member table.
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
		/// Used when a Java object already exists and needs a managed wrapper; no Java constructor
		/// runs here.
		/// </summary>
		protected CouponRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/CouponRequest", typeof (CouponRequest));
		[Register (".ctor", "()V", "")]
		public unsafe CouponRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/request/PoolRequest;)V", "")]
		public unsafe CouponRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PoolRequest? pool) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two argument slots, filled in the order of the constructor signature: ids first,
				// then pool.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				// Each null argument is passed as IntPtr.Zero, so either part may be left null on
				// the Java side.
				__args [1] = new JniArgumentValue ((pool == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pool).Handle);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/request/PoolRequest;)V", GetType (), __args);
				// Binds the new Java object to this wrapper and takes over its local reference
				// before the finish call completes construction.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/request/PoolRequest;)V", this, __args);
			} finally {
				// Both managed arguments stay reachable until the JNI calls return, so neither
				// handle is released early.
				GC.KeepAlive (ids);
				GC.KeepAlive (pool);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					// Reads the Java object's Ids through a non-virtual call and wraps the result;
					// a null Java value gives null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PoolRequest? Pool {
			[Register ("getPool", "()Lcloud/mellelia/mobile_sdk/models/operation/request/PoolRequest;", "")]
			get {
				const string __id = "getPool.()Lcloud/mellelia/mobile_sdk/models/operation/request/PoolRequest;";
				try {
					// Same pattern for the pool: the wrapper takes ownership of the returned local
					// reference.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.PoolRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
