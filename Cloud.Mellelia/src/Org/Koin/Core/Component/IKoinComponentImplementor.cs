/*
 * Wraps a Java object that implements the Koin component interface so managed code can use it
 * through IKoinComponent, and lets Java call back into a managed implementation through n_GetKoin.
 * Construction checks the handle's type and keeps the object's runtime class as a global
 * reference. The Koin getter uses that class to look up and cache the getKoin method ID, and
 * Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Core.Component {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinComponent']"
	[global::Android.Runtime.Register ("org/koin/core/component/KoinComponent", DoNotGenerateAcw=true)]
	internal class IKoinComponentInvoker : global::Java.Lang.Object, global::Org.Koin.Core.Component.IKoinComponent {
		// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinComponent']"
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/component/KoinComponent", typeof (IKoinComponentInvoker));

		/// <summary>
		/// Class handle of the interface itself. Only Validate uses it, for the instance-of test;
		/// the wrapped object's own class is kept in class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the wrapped object's own runtime class captured in the constructor, not the
		/// interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new global::Org.Koin.Core.Component.IKoinComponent? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinComponent> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle whose object does not implement the
		/// interface throws InvalidCastException before the peer is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.koin.core.component.KoinComponent"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete makes a second Dispose skip the delete, so the global
			// reference is freed at most once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IKoinComponentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only for the current JNI call.
			// Promoting it to a global reference keeps it usable for later method-ID lookups, and
			// the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getKoin;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshalling delegate on first request and caches it in a static field, so
		/// later requests reuse the same instance.
		/// </summary>
		static Delegate GetGetKoinHandler ()
		{
			if (cb_getKoin == null)
				cb_getKoin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetKoin);
			return cb_getKoin;
		}

		static IntPtr n_GetKoin (IntPtr jnienv, IntPtr native__this)
		{
			// Java-to-managed entry for getKoin. It finds the managed peer without taking
			// ownership of the caller's reference and returns the Koin result to Java as a new
			// local reference.
			global::Org.Koin.Core.Component.IKoinComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Koin);
		}
#pragma warning restore 0169

		IntPtr id_getKoin;
		public unsafe global::Org.Koin.Core.Koin? Koin {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinComponent']/method[@name='getKoin' and count(parameter)=0]"
			get {
				// The method ID is resolved once per instance against class_ref and then reused;
				// zero means it is not yet resolved.
				if (id_getKoin == IntPtr.Zero)
					id_getKoin = JNIEnv.GetMethodID (class_ref, "getKoin", "()Lorg/koin/core/Koin;");
				// TransferLocalRef gives the wrapper ownership of the local reference that the
				// call returns.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod  (Handle, id_getKoin), JniHandleOwnership.TransferLocalRef);
			}
		}

	}

}
#pragma warning restore 1591
