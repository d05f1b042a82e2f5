/*
 * Exposes the Java static helper getKoin(KoinComponent) from the DefaultImpls class, so managed
 * code can obtain the Koin instance for a component. The class holds no state of its own. Every
 * call goes through the shared _members table, which resolves the static method by its name and
 * JNI signature and invokes it.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Core.Component {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.koin.core.component']/class[@name='KoinComponent.DefaultImpls']"
	[global::Android.Runtime.Register ("org/koin/core/component/KoinComponent$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed class KoinComponentDefaultImpls : global::Java.Lang.Object {
		/// <summary>
		/// Binds the Java class name to this type; its JniPeerType supplies the handle returned by
		/// class_ref and ThresholdClass.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/component/KoinComponent$DefaultImpls", typeof (KoinComponentDefaultImpls));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this peer takes ownership of it.
		/// </summary>
		internal KoinComponentDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/class[@name='KoinComponent.DefaultImpls']/method[@name='getKoin' and count(parameter)=1 and parameter[1][@type='org.koin.core.component.KoinComponent']]"
		[global::Android.Runtime.Register ("getKoin", "(Lorg/koin/core/component/KoinComponent;)Lorg/koin/core/Koin;", "")]
		public static unsafe global::Org.Koin.Core.Koin? GetKoin (global::Org.Koin.Core.Component.IKoinComponent? this_)
		{
			// Name plus JNI signature, the key under which _members finds and caches the static
			// method.
			const string __id = "getKoin.(Lorg/koin/core/component/KoinComponent;)Lorg/koin/core/Koin;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null component reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) this_).Handle);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned local reference is handed to the wrapper, which owns it from here
				// on.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed peer, and so its handle, alive until the Java call has
				// returned.
				global::System.GC.KeepAlive (this_);
			}
		}

	}
}

#pragma warning restore 1591
