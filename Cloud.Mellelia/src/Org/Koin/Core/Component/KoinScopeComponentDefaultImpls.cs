/*
 * Exposes the two Java static helpers of the scope component DefaultImpls class, closeScope and
 * getKoin, each taking a scope component as its only argument. Both follow the same pattern. The
 * argument's handle, or a null reference for null, goes into a one-slot stack buffer, and the
 * static method is invoked through _members by its name-and-signature key. GC.KeepAlive then holds
 * the argument until the call has finished. getKoin turns the returned local reference into a
 * managed Koin peer, while closeScope returns nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Core.Component {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.koin.core.component']/class[@name='KoinScopeComponent.DefaultImpls']"
	[global::Android.Runtime.Register ("org/koin/core/component/KoinScopeComponent$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed class KoinScopeComponentDefaultImpls : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/component/KoinScopeComponent$DefaultImpls", typeof (KoinScopeComponentDefaultImpls));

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
		/// Wraps an existing Java reference, with transfer deciding ownership.
		/// </summary>
		internal KoinScopeComponentDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/class[@name='KoinScopeComponent.DefaultImpls']/method[@name='closeScope' and count(parameter)=1 and parameter[1][@type='org.koin.core.component.KoinScopeComponent']]"
		[global::Android.Runtime.Register ("closeScope", "(Lorg/koin/core/component/KoinScopeComponent;)V", "")]
		public static unsafe void CloseScope (global::Org.Koin.Core.Component.IKoinScopeComponent? this_)
		{
			// The key pairs the method name with its JNI signature; the trailing V marks a void
			// result.
			const string __id = "closeScope.(Lorg/koin/core/component/KoinScopeComponent;)V";
			try {
				// One stack slot is enough for the single argument, and it is freed when the
				// method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) this_).Handle);
				// Void invocation, so there is no reference to convert or release.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Prevents the argument from being collected while Java may still be using its
				// handle.
				global::System.GC.KeepAlive (this_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/class[@name='KoinScopeComponent.DefaultImpls']/method[@name='getKoin' and count(parameter)=1 and parameter[1][@type='org.koin.core.component.KoinScopeComponent']]"
		[global::Android.Runtime.Register ("getKoin", "(Lorg/koin/core/component/KoinScopeComponent;)Lorg/koin/core/Koin;", "")]
		public static unsafe global::Org.Koin.Core.Koin? GetKoin (global::Org.Koin.Core.Component.IKoinScopeComponent? this_)
		{
			// Differs from the plain component helper only by the parameter type in the signature,
			// which selects the scope-component overload.
			const string __id = "getKoin.(Lorg/koin/core/component/KoinScopeComponent;)Lorg/koin/core/Koin;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((this_ == null) ? IntPtr.Zero : ((global::Java.Lang.Object) this_).Handle);
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The wrapper takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (this_);
			}
		}

	}
}

#pragma warning restore 1591
