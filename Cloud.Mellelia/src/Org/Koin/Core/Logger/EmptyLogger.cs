/*
 * Wraps a Java logger object so managed code can create one and send it log calls. The constructor
 * creates the Java instance through JNI and attaches its handle to this managed peer. Log passes
 * the level and message to the Java object's log method. The static _members holds the JNI type
 * data that every member here reads.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Logger {
	[global::Android.Runtime.Register ("org/koin/core/logger/EmptyLogger", DoNotGenerateAcw=true)]
	public sealed class EmptyLogger : global::Org.Koin.Core.Logger.Logger {
		internal static new global::System.IntPtr class_ref {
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
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds the Java class name to this managed type, and class_ref, JniPeerMembers,
		/// ThresholdClass and ThresholdType all read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/logger/EmptyLogger", typeof (EmptyLogger));

		/// <summary>
		/// Wraps a Java reference that already exists, and transfer states whether this peer takes
		/// over that reference.
		/// </summary>
		internal EmptyLogger (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe EmptyLogger ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the peer is already bound, so a second Java object must not
			// be created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference local_ref;
			// The Java object is allocated first, its local reference is handed to SetHandle, and
			// then FinishCreateInstance completes the constructor call.
			local_ref = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (local_ref.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register ("log", "(Lorg/koin/core/logger/Level;Ljava/lang/String;)V", "")]
		public override unsafe void Log (global::Org.Koin.Core.Logger.Level level, string msg)
		{
			// The message becomes a Java string whose local reference is deleted in the finally
			// block, so it is released even if the call throws.
			var native_msg = global::Android.Runtime.JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null level is sent to Java as a zero (null) reference.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) level) == null ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
				__args [1] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("log.(Lorg/koin/core/logger/Level;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_msg);
				// Keeps level reachable until the call has finished using its handle.
				global::System.GC.KeepAlive (level);
			}
		}

	}
}
