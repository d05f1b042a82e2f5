/*
 * Binds the Java class org/koin/androidx/fragment/koin/KoinApplicationExtKt and forwards its one
 * static method, fragmentFactory, from .NET. A call packs the managed KoinApplication's handle
 * into a one-slot JNI argument array. It then invokes the Java static method through _members,
 * which resolves the class by its JNI name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Androidx.Fragment.Koin {
	[Register ("org/koin/androidx/fragment/koin/KoinApplicationExtKt", DoNotGenerateAcw=true)]
	public sealed class KoinApplicationExtKt : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal KoinApplicationExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("fragmentFactory", "(Lorg/koin/core/KoinApplication;)V", "")]
		public static unsafe void FragmentFactory (global::Org.Koin.Core.KoinApplication obj)
		{
			// Method name plus JNI signature: one KoinApplication argument and a void return;
			// _members uses this key to find the Java method.
			const string __id = "fragmentFactory.(Lorg/koin/core/KoinApplication;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null obj reaches Java as a null reference (IntPtr.Zero) instead of throwing
				// here.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : obj.Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps obj reachable until the Java call has finished, even when the call throws,
				// so its handle stays valid throughout.
				global::System.GC.KeepAlive (obj);
			}
		}

		static readonly JniPeerMembers _members =
			new XAPeerMembers ("org/koin/androidx/fragment/koin/KoinApplicationExtKt", typeof (KoinApplicationExtKt));
	}
}
