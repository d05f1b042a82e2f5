/*
 * Exposes a Java order-statistics record with a single nullable TotalPaidAmount to .NET as a
 * managed peer. A new object is created by packing the amount's handle into a one-slot JNI
 * argument array and running StartCreateInstance, SetHandle and FinishCreateInstance in that
 * order. Reading TotalPaidAmount calls the Java getter through the shared _members table and wraps
 * the result as a Java Double.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RetailOrderStatisticsResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/RetailOrderStatisticsResponse", DoNotGenerateAcw=true)]
	public partial class RetailOrderStatisticsResponse : global::Java.Lang.Object {
		/// <summary>
		/// Resolves every constructor and getter of this class by JNI name; it is shared by all
		/// instances and created once.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/RetailOrderStatisticsResponse", typeof (RetailOrderStatisticsResponse));

		/// <summary>
		/// Handle of the Java class reference; it hides the base member so code that names this
		/// type gets this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies this class's member table to the base Java.Lang.Object, so inherited calls
		/// resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This class's Java class handle, which the base runtime checks when deciding how to
		/// dispatch calls for subclasses.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass for the same dispatch decision.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts a Java object that already exists, with the given ownership; it creates nothing
		/// new.
		/// </summary>
		protected RetailOrderStatisticsResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RetailOrderStatisticsResponse']/constructor[@name='RetailOrderStatisticsResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RetailOrderStatisticsResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already attached, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Takes over the local reference and binds it to this wrapper before
				// FinishCreateInstance, which receives `this`, runs.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RetailOrderStatisticsResponse']/constructor[@name='RetailOrderStatisticsResponse' and count(parameter)=1 and parameter[1][@type='java.lang.Double']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Double;)V", "")]
		public unsafe RetailOrderStatisticsResponse (global::Java.Lang.Double? totalPaidAmount) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means the Java object is already there, so the amount is not
			// passed on.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The amount is a boxed java.lang.Double, so null is sent as a Java null
				// (IntPtr.Zero) and stays distinct from 0.0.
				__args [0] = new JniArgumentValue (totalPaidAmount == null ? IntPtr.Zero : ((global::Java.Lang.Object) totalPaidAmount).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Double;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Double;)V", this, __args);
			} finally {
				// Keeps the amount's wrapper reachable until the Java constructor returns, so its
				// handle stays valid while Java reads it.
				global::System.GC.KeepAlive (totalPaidAmount);
			}
		}

		public unsafe global::Java.Lang.Double? TotalPaidAmount {
			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='RetailOrderStatisticsResponse']/method[@name='getTotalPaidAmount' and count(parameter)=0]"
			[Register ("getTotalPaidAmount", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getTotalPaidAmount.()Ljava/lang/Double;";
				try {
					// Nonvirtual call to this class's own Java getter; the returned local
					// reference is handed to GetObject, which owns it from then on.
					JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the result as a Java Double, so a missing total comes back as null and
					// must be checked before unboxing.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
