/*
 * Wraps a Java object implementing the Koin context interface so managed code can call its start,
 * stop, get and module operations through IKoinContext. It also provides the callbacks Java uses
 * when the implementation is managed. Construction validates the handle and keeps the object's
 * runtime class as a global reference. Each instance method lazily resolves and caches its JNI
 * method ID against that class, packs its argument and calls into Java. Each n_ callback goes the
 * other way: it wraps Java's arguments without taking ownership and forwards them to the managed
 * member.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Core.Context {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']"
	[global::Android.Runtime.Register ("org/koin/core/context/KoinContext", DoNotGenerateAcw=true)]
	internal class IKoinContextInvoker : global::Java.Lang.Object, global::Org.Koin.Core.Context.IKoinContext {
		// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']"
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/context/KoinContext", typeof (IKoinContextInvoker));

		/// <summary>
		/// Class handle of the context interface, used by Validate to check that a wrapped object
		/// implements it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Answers with the wrapped object's own runtime class from the constructor instead of the
		/// interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. Every method-ID lookup below
		/// resolves against it, and Dispose resets it to zero.
		/// </summary>
		IntPtr class_ref;

		public static new global::Org.Koin.Core.Context.IKoinContext? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Evaluated as the base-constructor argument, so a handle of the wrong type fails with
			// InvalidCastException before the peer exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.koin.core.context.KoinContext"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check plus reset keeps repeated Dispose calls from deleting the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IKoinContextInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class arrives as a local reference. It is promoted to a global one so it
			// outlives this call, and the local one is released immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getOrNull;
#pragma warning disable 0169
		static Delegate GetGetOrNullHandler ()
		{
			// Each handler delegate is created on first request and cached in its own static
			// field, so later requests reuse it.
			if (cb_getOrNull == null)
				cb_getOrNull = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOrNull);
			return cb_getOrNull;
		}

		static IntPtr n_GetOrNull (IntPtr jnienv, IntPtr native__this)
		{
			// Java-to-managed path: the managed peer is looked up without taking ownership of
			// Java's reference, and the result goes back as a new local reference.
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.OrNull);
		}
#pragma warning restore 0169

		IntPtr id_getOrNull;
		public unsafe global::Org.Koin.Core.Koin OrNull {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='getOrNull' and count(parameter)=0]"
			get {
				// Method IDs are resolved on first use per instance and then reused; zero marks an
				// unresolved ID.
				if (id_getOrNull == IntPtr.Zero)
					id_getOrNull = JNIEnv.GetMethodID (class_ref, "getOrNull", "()Lorg/koin/core/Koin;");
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod  (Handle, id_getOrNull), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_get;
#pragma warning disable 0169
		static Delegate GetGetHandler ()
		{
			if (cb_get == null)
				cb_get = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Get);
			return cb_get;
		}

		static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Get ());
		}
#pragma warning restore 0169

		IntPtr id_get;
		public unsafe global::Org.Koin.Core.Koin Get ()
		{
			// Same pattern as OrNull, with a separate cached ID for the get method.
			if (id_get == IntPtr.Zero)
				id_get = JNIEnv.GetMethodID (class_ref, "get", "()Lorg/koin/core/Koin;");
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod  (Handle, id_get), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_loadKoinModules_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetLoadKoinModules_Ljava_util_List_Handler ()
		{
			if (cb_loadKoinModules_Ljava_util_List_ == null)
				cb_loadKoinModules_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_LoadKoinModules_Ljava_util_List_);
			return cb_loadKoinModules_Ljava_util_List_;
		}

		static void n_LoadKoinModules_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_modules)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java list for managed use without taking ownership, so Java keeps
			// its reference.
			global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module?>? modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.FromJniHandle (native_modules, JniHandleOwnership.DoNotTransfer)!;
			__this.LoadKoinModules (modules);
		}
#pragma warning restore 0169

		IntPtr id_loadKoinModules_Ljava_util_List_;
		public unsafe void LoadKoinModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module?>? modules)
		{
			// Two Java overloads share the name loadKoinModules. The JNI signature picks the List
			// one here, and each overload caches its own ID.
			if (id_loadKoinModules_Ljava_util_List_ == IntPtr.Zero)
				id_loadKoinModules_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "loadKoinModules", "(Ljava/util/List;)V");
			// Produces a local reference to a Java list holding the modules; this method owns that
			// reference.
			IntPtr native_modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.ToLocalJniHandle (modules);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_modules);
			JNIEnv.CallVoidMethod (Handle, id_loadKoinModules_Ljava_util_List_, __args);
			// Releasing the list after the call keeps repeated calls from piling up local
			// references.
			JNIEnv.DeleteLocalRef (native_modules);
		}

		static Delegate? cb_loadKoinModules_Lorg_koin_core_module_Module_;
#pragma warning disable 0169
		static Delegate GetLoadKoinModules_Lorg_koin_core_module_Module_Handler ()
		{
			if (cb_loadKoinModules_Lorg_koin_core_module_Module_ == null)
				cb_loadKoinModules_Lorg_koin_core_module_Module_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_LoadKoinModules_Lorg_koin_core_module_Module_);
			return cb_loadKoinModules_Lorg_koin_core_module_Module_;
		}

		static void n_LoadKoinModules_Lorg_koin_core_module_Module_ (IntPtr jnienv, IntPtr native__this, IntPtr native_module)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java argument becomes a null module and is forwarded as is.
			global::Org.Koin.Core.Module.Module? @module = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Module.Module> (native_module, JniHandleOwnership.DoNotTransfer);
			__this.LoadKoinModules (@module);
		}
#pragma warning restore 0169

		IntPtr id_loadKoinModules_Lorg_koin_core_module_Module_;
		public unsafe void LoadKoinModules (global::Org.Koin.Core.Module.Module? module)
		{
			// This signature selects the single-Module overload of loadKoinModules.
			if (id_loadKoinModules_Lorg_koin_core_module_Module_ == IntPtr.Zero)
				id_loadKoinModules_Lorg_koin_core_module_Module_ = JNIEnv.GetMethodID (class_ref, "loadKoinModules", "(Lorg/koin/core/module/Module;)V");
			JValue* __args = stackalloc JValue [1];
			// The module's existing handle is passed directly, so no local reference is created
			// and none needs freeing; null is sent as a null reference.
			__args [0] = new JValue (module == null ? IntPtr.Zero : ((global::Java.Lang.Object) module).Handle);
			JNIEnv.CallVoidMethod (Handle, id_loadKoinModules_Lorg_koin_core_module_Module_, __args);
		}

		static Delegate? cb_startKoin_Lorg_koin_core_KoinApplication_;
#pragma warning disable 0169
		static Delegate GetStartKoin_Lorg_koin_core_KoinApplication_Handler ()
		{
			if (cb_startKoin_Lorg_koin_core_KoinApplication_ == null)
				cb_startKoin_Lorg_koin_core_KoinApplication_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StartKoin_Lorg_koin_core_KoinApplication_);
			return cb_startKoin_Lorg_koin_core_KoinApplication_;
		}

		static IntPtr n_StartKoin_Lorg_koin_core_KoinApplication_ (IntPtr jnienv, IntPtr native__this, IntPtr native_koinApplication)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Borrows the incoming application without taking ownership. StartKoin's result is
			// returned to Java as a new local reference.
			global::Org.Koin.Core.KoinApplication? koinApplication = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.KoinApplication> (native_koinApplication, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.StartKoin (koinApplication));
		}
#pragma warning restore 0169

		IntPtr id_startKoin_Lorg_koin_core_KoinApplication_;
		public unsafe global::Org.Koin.Core.KoinApplication? StartKoin (global::Org.Koin.Core.KoinApplication? koinApplication)
		{
			// startKoin takes a KoinApplication and returns one, as the signature shows.
			if (id_startKoin_Lorg_koin_core_KoinApplication_ == IntPtr.Zero)
				id_startKoin_Lorg_koin_core_KoinApplication_ = JNIEnv.GetMethodID (class_ref, "startKoin", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (koinApplication == null ? IntPtr.Zero : ((global::Java.Lang.Object) koinApplication).Handle);
			// Returns whatever application Java hands back, wrapped with ownership of the returned
			// local reference.
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.KoinApplication> (JNIEnv.CallObjectMethod  (Handle, id_startKoin_Lorg_koin_core_KoinApplication_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_stopKoin;
#pragma warning disable 0169
		static Delegate GetStopKoinHandler ()
		{
			if (cb_stopKoin == null)
				cb_stopKoin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopKoin);
			return cb_stopKoin;
		}

		static void n_StopKoin (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards a Java stopKoin call to the managed implementation; there is no argument or
			// result to marshal.
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopKoin ();
		}
#pragma warning restore 0169

		IntPtr id_stopKoin;
		public unsafe void StopKoin ()
		{
			if (id_stopKoin == IntPtr.Zero)
				id_stopKoin = JNIEnv.GetMethodID (class_ref, "stopKoin", "()V");
			// With no arguments, the call needs no argument buffer.
			JNIEnv.CallVoidMethod (Handle, id_stopKoin);
		}

		static Delegate? cb_unloadKoinModules_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetUnloadKoinModules_Ljava_util_List_Handler ()
		{
			if (cb_unloadKoinModules_Ljava_util_List_ == null)
				cb_unloadKoinModules_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnloadKoinModules_Ljava_util_List_);
			return cb_unloadKoinModules_Ljava_util_List_;
		}

		static void n_UnloadKoinModules_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_modules)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same list wrapping as the load callback: Java's list reference is borrowed, not
			// owned.
			global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module?>? modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.FromJniHandle (native_modules, JniHandleOwnership.DoNotTransfer)!;
			__this.UnloadKoinModules (modules);
		}
#pragma warning restore 0169

		IntPtr id_unloadKoinModules_Ljava_util_List_;
		public unsafe void UnloadKoinModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module?>? modules)
		{
			// unloadKoinModules also has List and Module overloads, told apart here by the JNI
			// signature.
			if (id_unloadKoinModules_Ljava_util_List_ == IntPtr.Zero)
				id_unloadKoinModules_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "unloadKoinModules", "(Ljava/util/List;)V");
			// The temporary Java list is created here and deleted after the call, mirroring
			// LoadKoinModules.
			IntPtr native_modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.ToLocalJniHandle (modules);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_modules);
			JNIEnv.CallVoidMethod (Handle, id_unloadKoinModules_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_modules);
		}

		static Delegate? cb_unloadKoinModules_Lorg_koin_core_module_Module_;
#pragma warning disable 0169
		static Delegate GetUnloadKoinModules_Lorg_koin_core_module_Module_Handler ()
		{
			if (cb_unloadKoinModules_Lorg_koin_core_module_Module_ == null)
				cb_unloadKoinModules_Lorg_koin_core_module_Module_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnloadKoinModules_Lorg_koin_core_module_Module_);
			return cb_unloadKoinModules_Lorg_koin_core_module_Module_;
		}

		static void n_UnloadKoinModules_Lorg_koin_core_module_Module_ (IntPtr jnienv, IntPtr native__this, IntPtr native_module)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Borrows Java's module reference; a null argument stays null.
			global::Org.Koin.Core.Module.Module? @module = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Module.Module> (native_module, JniHandleOwnership.DoNotTransfer);
			__this.UnloadKoinModules (@module);
		}
#pragma warning restore 0169

		IntPtr id_unloadKoinModules_Lorg_koin_core_module_Module_;
		public unsafe void UnloadKoinModules (global::Org.Koin.Core.Module.Module? module)
		{
			// Resolves the single-Module overload, whose ID is cached separately from the List
			// one.
			if (id_unloadKoinModules_Lorg_koin_core_module_Module_ == IntPtr.Zero)
				id_unloadKoinModules_Lorg_koin_core_module_Module_ = JNIEnv.GetMethodID (class_ref, "unloadKoinModules", "(Lorg/koin/core/module/Module;)V");
			JValue* __args = stackalloc JValue [1];
			// Passes the module's own handle with no temporary reference, so nothing is deleted
			// afterwards.
			__args [0] = new JValue (module == null ? IntPtr.Zero : ((global::Java.Lang.Object) module).Handle);
			JNIEnv.CallVoidMethod (Handle, id_unloadKoinModules_Lorg_koin_core_module_Module_, __args);
		}

	}

}
#pragma warning restore 1591
