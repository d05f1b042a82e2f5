/*
 * Wraps a Java object implementing the Koin scope-component interface so that managed code can
 * call its getScope, closeScope and getKoin methods through JNI. The constructor checks the handle
 * against the interface and then keeps a global reference to the object's concrete class. Each
 * member looks up its method ID on that class the first time it is used, caches it, and then calls
 * it. The static n_ callbacks and their handler getters build delegates that let Java calls reach
 * a managed implementation's members. Dispose releases the global class reference before the base
 * object is disposed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Component {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinScopeComponent']"
	[Register ("org/koin/core/component/KoinScopeComponent", DoNotGenerateAcw=true)]
	internal class IKoinScopeComponentInvoker : Java.Lang.Object, global::Org.Koin.Core.Component.IKoinScopeComponent {

		/// <summary>
		/// This is the interface's class, taken from _members and used only by Validate, unlike
		/// class_ref, which holds the object's concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Returns the concrete class captured in the constructor, not the interface class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>Creates a new instance of the <c>org.koin.core.component.KoinScopeComponent</c> type, or returns <c>null</c> if the <paramref name="handle" /> is <c>IntPtr.Zero</c>. This method ensures that the most-derived type is returned.</summary>
		public static new global::Org.Koin.Core.Component.IKoinScopeComponent? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<Org.Koin.Core.Component.IKoinScopeComponent> (handle, transfer);
		}

		/// <summary>
		/// Validate runs inside the base constructor call, so a handle of the wrong type throws
		/// InvalidCastException before any peer is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.koin.core.component.KoinScopeComponent"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing class_ref after the delete lets Dispose run again without deleting the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		IntPtr class_ref;

		public IKoinScopeComponentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame, so it is promoted to a global reference and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getScope;
#pragma warning disable 0169
		static Delegate GetGetScopeHandler ()
		{
			// The delegate is created on first request and then reused, so each callback gets one
			// wrapper.
			if (cb_getScope == null)
				cb_getScope = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetScope));
			return cb_getScope;
		}
#pragma warning restore 0169

		static IntPtr n_GetScope (IntPtr jnienv, IntPtr native__this)
		{
			// The caller owns native__this, so DoNotTransfer leaves that reference alone.
			global::Org.Koin.Core.Component.IKoinScopeComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinScopeComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference for the Java caller, built from the managed Scope.
			return JNIEnv.ToLocalJniHandle (__this.Scope);
		}

		IntPtr id_getScope;
		public global::Org.Koin.Core.Scope.Scope Scope {
			get {
				// IntPtr.Zero means the method ID has not been resolved yet; after the first
				// lookup the cached ID is reused.
				if (id_getScope == IntPtr.Zero)
					id_getScope = JNIEnv.GetMethodID (class_ref, "getScope", "()Lorg/koin/core/scope/Scope;");
				// TransferLocalRef gives the wrapper ownership of the local reference returned by
				// the call.
				return global::Java.Lang.Object.GetObject<Org.Koin.Core.Scope.Scope> (JNIEnv.CallObjectMethod (Handle, id_getScope), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_closeScope;
#pragma warning disable 0169
		static Delegate GetCloseScopeHandler ()
		{
			if (cb_closeScope == null)
				cb_closeScope = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_CloseScope));
			return cb_closeScope;
		}
#pragma warning restore 0169

		static void n_CloseScope (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Component.IKoinScopeComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinScopeComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the Java call to the managed object's CloseScope.
			__this.CloseScope ();
		}

		IntPtr id_closeScope;
		public void CloseScope ()
		{
			if (id_closeScope == IntPtr.Zero)
				id_closeScope = JNIEnv.GetMethodID (class_ref, "closeScope", "()V");
			// The method takes no arguments and returns void, as its "()V" signature states.
			JNIEnv.CallVoidMethod (Handle, id_closeScope);
		}

		static Delegate? cb_getKoin;
#pragma warning disable 0169
		static Delegate GetGetKoinHandler ()
		{
			if (cb_getKoin == null)
				cb_getKoin = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetKoin));
			return cb_getKoin;
		}
#pragma warning restore 0169

		static IntPtr n_GetKoin (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Component.IKoinScopeComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinScopeComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same pattern as n_GetScope: the managed Koin value is returned as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.Koin);
		}

		IntPtr id_getKoin;
		public global::Org.Koin.Core.Koin Koin {
			get {
				if (id_getKoin == IntPtr.Zero)
					id_getKoin = JNIEnv.GetMethodID (class_ref, "getKoin", "()Lorg/koin/core/Koin;");
				// The cached ID is used with the object handle, and the result's local reference
				// passes to the wrapper.
				return global::Java.Lang.Object.GetObject<Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod (Handle, id_getKoin), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Names the JNI type that java_class_ref and JniPeerMembers read from.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/component/KoinScopeComponent", typeof (IKoinScopeComponentInvoker));
	}
}
