/*
 * Wraps a Java request that holds a calculation time in UTC, an area and a list of items, letting
 * managed code build one and read each part back via JNI. Every call goes through one static
 * member table keyed by the Java class name. The full constructor turns the managed item list into
 * a temporary Java list and passes it with the other two handles. It releases that temporary
 * reference afterwards. The getters call the matching Java methods and wrap what they return.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request
{
	[Register ("cloud/mellelia/mobile_sdk/models/operation/request/CatalogProductListRequest", DoNotGenerateAcw=true)]
	public class CatalogProductListRequest : global::Java.Lang.Object
	{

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

		protected CatalogProductListRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Member table shared by all instances; its class name must match the Register attribute,
		/// since every constructor and getter looks up its Java method through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/CatalogProductListRequest", typeof (CatalogProductListRequest));
		[Register (".ctor", "()V", "")]
		public unsafe CatalogProductListRequest () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Starts creation from the no-argument constructor signature and the runtime type, so
			// a subclass passes its own type; the result's handle is bound to this wrapper before
			// the finish call completes construction.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/util/List;)V", "")]
		public unsafe CatalogProductListRequest (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? calculationDateTimeUtc, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? area, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ItemRequest>? items) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed list into a Java list local reference; it is made before the
			// try so the finally block can release it.
			IntPtr native_items = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ItemRequest>.ToLocalJniHandle (items);
			try {
				// Three slots, in the same order as the parameters in the constructor signature:
				// time, area, list.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((calculationDateTimeUtc == null) ? IntPtr.Zero : ((global::Java.Lang.Object) calculationDateTimeUtc).Handle);
				__args [1] = new JniArgumentValue ((area == null) ? IntPtr.Zero : ((global::Java.Lang.Object) area).Handle);
				__args [2] = new JniArgumentValue (native_items);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/util/List;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// The finish call gets the same signature string and argument block as the start
				// call.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/util/List;)V", this, __args);
			} finally {
				// Releases the temporary Java list reference created above, whether or not
				// construction threw; the three KeepAlive calls keep the managed arguments alive
				// until the JNI calls are done.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_items);
				GC.KeepAlive (calculationDateTimeUtc);
				GC.KeepAlive (area);
				GC.KeepAlive (items);
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? Area {
			[Register ("getArea", "()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;", "")]
			get {
				const string __id = "getArea.()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;";
				try {
					// Non-virtual call to getArea; the returned local reference is handed to the
					// wrapper, and a null Java result gives null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime? CalculationDateTimeUtc {
			[Register ("getCalculationDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getCalculationDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
				try {
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateTime> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ItemRequest> Items {
			[Register ("getItems", "()Ljava/util/List;", "")]
			get {
				const string __id = "getItems.()Ljava/util/List;";
				try {
					// Wraps the Java list returned by getItems as an IList of ItemRequest and
					// takes ownership of its local reference.
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.ItemRequest>.FromJniHandle (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
