/*
 * Lets managed code call Java objects that implement a logging interface and an in-app message
 * callback interface, and lets Java invoke managed implementations of those same interfaces. Each
 * wrapper class follows the same path: the constructor checks that the handle is an instance of
 * the Java interface, then keeps a global reference to the object's concrete class. Each outgoing
 * method looks up its Java method ID on that class the first time it is called, turns strings into
 * JNI local references, calls the Java method, and frees those references. The static n_ methods
 * run the other way: they find the managed peer, convert the raw arguments, and call the managed
 * method. The handler getters build each n_ delegate once and cache it. Dispose releases the class
 * reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Logger
{
	/// <summary>
	/// DoNotGenerateAcw means no Java class is generated for this type. It only wraps a Java object
	/// that already implements MelleliaLogger.
	/// </summary>
	[Register ("cloud/mellelia/mobile_sdk/logger/MelleliaLogger", DoNotGenerateAcw = true)]
	internal class IMelleliaLoggerInvoker : global::Java.Lang.Object, IMelleliaLogger
	{
		/// <summary>
		/// Peer-member table for the Java logger interface, held once for the whole type; Validate
		/// reads its class reference and ThresholdType reads its managed peer type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/logger/MelleliaLogger", typeof (IMelleliaLoggerInvoker));

		/// <summary>
		/// This is the interface class itself, not the wrapped object's concrete class, and only
		/// Validate uses it, for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class held in class_ref rather than the interface class; after
		/// Dispose it is IntPtr.Zero.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, owned by this instance: created
		/// in the constructor, deleted in Dispose, and used for every method ID lookup. It is
		/// global because a local reference would stop being valid once the creating JNI frame
		/// ends.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Goes through the runtime's object lookup, so an existing managed peer for the handle may
		/// be returned instead of a new wrapper; transfer says whether the caller's reference
		/// passes to it.
		/// </summary>
		public static IMelleliaLogger GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMelleliaLogger> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException before the base object takes the handle or class_ref is set. For
		/// example, a handle to a java.lang.String produces a message naming java.lang.String.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'cloud.mellelia.mobile_sdk.logger.MelleliaLogger'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The check and the reset to zero mean a second Dispose call does not delete the same
			// global reference twice; base.Dispose runs last so the base class handles the object
			// handle itself.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The base constructor must finish first because GetObjectClass reads Handle, which the
		/// base class sets.
		/// </summary>
		public IMelleliaLoggerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// The local class reference is promoted to a global one and then deleted, so only the
			// global reference outlives this constructor.
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached marshaling delegate for the two-argument "d" call from Java; it stays null until
		/// the handler getter is first called.
		/// </summary>
		static Delegate cb_d_Ljava_lang_Object_Ljava_lang_String_;
		static Delegate GetD_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			// Wraps the static n_ method in a delegate whose four IntPtr parameters match its
			// signature; later calls return the same cached delegate.
			if (cb_d_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_d_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_D_Ljava_lang_Object_Ljava_lang_String_));
			return cb_d_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: native__this is resolved to its managed IMelleliaLogger peer, and
		/// parent and message are converted to managed values. DoNotTransfer is used because these
		/// references belong to the calling Java frame and must not be released here.
		/// </summary>
		static void n_D_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_message)
		{
			var __this = global::Java.Lang.Object.GetObject<IMelleliaLogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parent = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_parent, JniHandleOwnership.DoNotTransfer);
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.D (parent, message);
		}

		/// <summary>
		/// Method ID for Java "d", cached per instance; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_d_Ljava_lang_Object_Ljava_lang_String_;
		public unsafe void D (global::Java.Lang.Object parent, string message)
		{
			// The lookup uses class_ref, so it resolves against the wrapped object's concrete
			// class, and the signature string picks the (Object, String) void overload.
			if (id_d_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
				id_d_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "d", "(Ljava/lang/Object;Ljava/lang/String;)V");
			// NewString creates a JNI local reference that must be deleted after the call, or
			// repeated logging would fill the local reference table.
			IntPtr native_message = JNIEnv.NewString (message);
			// One JValue per Java parameter, in the same order as the signature string.
			JValue* __args = stackalloc JValue [2];
			// A null managed parent is passed to Java as a null reference.
			__args [0] = new JValue (parent == null ? IntPtr.Zero : parent.Handle);
			__args [1] = new JValue (native_message);
			JNIEnv.CallVoidMethod (Handle, id_d_Ljava_lang_Object_Ljava_lang_String_, __args);
			// Only the string needs deleting; parent is the caller's object, and this method does
			// not own its reference.
			JNIEnv.DeleteLocalRef (native_message);
		}

		/// <summary>
		/// Delegate cache for the two-argument "e" overload; it is separate from the three-argument
		/// cache below because each overload has its own native signature.
		/// </summary>
		static Delegate cb_e_Ljava_lang_Object_Ljava_lang_String_;
		static Delegate GetE_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			if (cb_e_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_e_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_E_Ljava_lang_Object_Ljava_lang_String_));
			return cb_e_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Same conversion as the "d" handler, dispatching to the two-argument E overload.
		/// </summary>
		static void n_E_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_message)
		{
			var __this = global::Java.Lang.Object.GetObject<IMelleliaLogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parent = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_parent, JniHandleOwnership.DoNotTransfer);
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.E (parent, message);
		}

		/// <summary>
		/// Kept apart from the three-argument "e" ID because Java overloads with the same name have
		/// different method IDs.
		/// </summary>
		IntPtr id_e_Ljava_lang_Object_Ljava_lang_String_;
		/// <summary>
		/// Same steps as D, but calls Java "e" with (Object, String).
		/// </summary>
		public unsafe void E (global::Java.Lang.Object parent, string message)
		{
			if (id_e_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
				id_e_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "e", "(Ljava/lang/Object;Ljava/lang/String;)V");
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (parent == null ? IntPtr.Zero : parent.Handle);
			__args [1] = new JValue (native_message);
			JNIEnv.CallVoidMethod (Handle, id_e_Ljava_lang_Object_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_message);
		}

		/// <summary>
		/// Delegate cache for the "e" overload that also takes a Throwable; it uses the five-IntPtr
		/// delegate type because the n_ method has one more argument.
		/// </summary>
		static Delegate cb_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_;
		static Delegate GetE_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_Handler ()
		{
			if (cb_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ == null)
				cb_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_E_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_));
			return cb_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Like the two-argument handler, but also converts native_exception to a managed Throwable
		/// peer before calling the three-argument E.
		/// </summary>
		static void n_E_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_message, IntPtr native_exception)
		{
			var __this = global::Java.Lang.Object.GetObject<IMelleliaLogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parent = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_parent, JniHandleOwnership.DoNotTransfer);
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			var exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_exception, JniHandleOwnership.DoNotTransfer);
			__this.E (parent, message, exception);
		}

		IntPtr id_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_;
		/// <summary>
		/// Three JValues are passed: parent, message and exception. A null exception becomes a null
		/// Java reference, so Java receives null rather than a missing argument.
		/// </summary>
		public unsafe void E (global::Java.Lang.Object parent, string message, global::Java.Lang.Throwable exception)
		{
			if (id_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "e", "(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/Throwable;)V");
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (parent == null ? IntPtr.Zero : parent.Handle);
			__args [1] = new JValue (native_message);
			__args [2] = new JValue (exception == null ? IntPtr.Zero : exception.Handle);
			JNIEnv.CallVoidMethod (Handle, id_e_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_, __args);
			// Only the message string was created here, so it is the only reference freed; parent
			// and exception keep their own handles.
			JNIEnv.DeleteLocalRef (native_message);
		}

		/// <summary>
		/// Delegate cache for Java "i", built on first request just like the "d" and "e" caches.
		/// </summary>
		static Delegate cb_i_Ljava_lang_Object_Ljava_lang_String_;
		static Delegate GetI_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			if (cb_i_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_i_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_I_Ljava_lang_Object_Ljava_lang_String_));
			return cb_i_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Resolves the managed logger and forwards parent and message to I.
		/// </summary>
		static void n_I_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_message)
		{
			var __this = global::Java.Lang.Object.GetObject<IMelleliaLogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parent = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_parent, JniHandleOwnership.DoNotTransfer);
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.I (parent, message);
		}

		IntPtr id_i_Ljava_lang_Object_Ljava_lang_String_;
		/// <summary>
		/// Calls Java "i" with the same (Object, String) layout and cleanup as D.
		/// </summary>
		public unsafe void I (global::Java.Lang.Object parent, string message)
		{
			if (id_i_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
				id_i_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "i", "(Ljava/lang/Object;Ljava/lang/String;)V");
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (parent == null ? IntPtr.Zero : parent.Handle);
			__args [1] = new JValue (native_message);
			JNIEnv.CallVoidMethod (Handle, id_i_Ljava_lang_Object_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_message);
		}

		/// <summary>
		/// Delegate cache for the two-argument "w" overload.
		/// </summary>
		static Delegate cb_w_Ljava_lang_Object_Ljava_lang_String_;
		static Delegate GetW_Ljava_lang_Object_Ljava_lang_String_Handler ()
		{
			if (cb_w_Ljava_lang_Object_Ljava_lang_String_ == null)
				cb_w_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_W_Ljava_lang_Object_Ljava_lang_String_));
			return cb_w_Ljava_lang_Object_Ljava_lang_String_;
		}

		/// <summary>
		/// Resolves the managed logger and forwards parent and message to the two-argument W.
		/// </summary>
		static void n_W_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_message)
		{
			var __this = global::Java.Lang.Object.GetObject<IMelleliaLogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parent = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_parent, JniHandleOwnership.DoNotTransfer);
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.W (parent, message);
		}

		IntPtr id_w_Ljava_lang_Object_Ljava_lang_String_;
		/// <summary>
		/// Calls Java "w" (Object, String); it shares nothing with the three-argument W except the
		/// Java method name.
		/// </summary>
		public unsafe void W (global::Java.Lang.Object parent, string message)
		{
			if (id_w_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
				id_w_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "w", "(Ljava/lang/Object;Ljava/lang/String;)V");
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (parent == null ? IntPtr.Zero : parent.Handle);
			__args [1] = new JValue (native_message);
			JNIEnv.CallVoidMethod (Handle, id_w_Ljava_lang_Object_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_message);
		}

		/// <summary>
		/// Delegate cache for the "w" overload that carries a Throwable.
		/// </summary>
		static Delegate cb_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_;
		static Delegate GetW_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_Handler ()
		{
			if (cb_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ == null)
				cb_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_W_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_));
			return cb_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Converts all three Java arguments, including the Throwable, and calls the three-argument
		/// W.
		/// </summary>
		static void n_W_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_message, IntPtr native_exception)
		{
			var __this = global::Java.Lang.Object.GetObject<IMelleliaLogger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parent = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_parent, JniHandleOwnership.DoNotTransfer);
			var message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			var exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_exception, JniHandleOwnership.DoNotTransfer);
			__this.W (parent, message, exception);
		}

		IntPtr id_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_;
		/// <summary>
		/// Mirrors the three-argument E: it looks up the "w" overload with a Throwable parameter,
		/// passes a null exception as a null reference, and frees only the message string
		/// afterwards.
		/// </summary>
		public unsafe void W (global::Java.Lang.Object parent, string message, global::Java.Lang.Throwable exception)
		{
			if (id_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "w", "(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/Throwable;)V");
			IntPtr native_message = JNIEnv.NewString (message);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (parent == null ? IntPtr.Zero : parent.Handle);
			__args [1] = new JValue (native_message);
			__args [2] = new JValue (exception == null ? IntPtr.Zero : exception.Handle);
			JNIEnv.CallVoidMethod (Handle, id_w_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_, __args);
			JNIEnv.DeleteLocalRef (native_message);
		}
	}
}

namespace Cloud.Mellelia.Mobile_sdk.Inapp.Presentation
{
	[Register ("cloud/mellelia/mobile_sdk/inapp/presentation/InAppCallback", DoNotGenerateAcw = true)]
	internal class IInAppCallbackInvoker : global::Java.Lang.Object, IInAppCallback
	{
		/// <summary>
		/// Peer-member table for the Java InAppCallback interface; its class reference drives
		/// Validate and its managed peer type is returned by ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/inapp/presentation/InAppCallback", typeof (IInAppCallbackInvoker));

		/// <summary>
		/// Interface class used only for the instance-of check in Validate.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Concrete class of the wrapped callback, or IntPtr.Zero after Dispose.
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the callback object's runtime class, created in the constructor and
		/// released in Dispose; both method ID lookups go through it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// May return an existing managed peer for the handle; transfer decides who owns the passed
		/// reference.
		/// </summary>
		public static IInAppCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IInAppCallback> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles whose object does not implement InAppCallback before the base
		/// constructor stores them.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'cloud.mellelia.mobile_sdk.inapp.presentation.InAppCallback'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class reference at most once, then lets the base class release the
			// object handle.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Same order as the logger wrapper: validate, let the base class store the handle, then
		/// turn the object's class into a global reference.
		/// </summary>
		public IInAppCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Builds the click delegate once; its five IntPtr parameters match the env, this and three
		/// string arguments of the handler.
		/// </summary>
		static Delegate GetOnInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_OnInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_));
			return cb_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed click path: each of the three Java strings is copied into a managed
		/// string without taking ownership of its reference, then OnInAppClick runs on the managed
		/// peer.
		/// </summary>
		static void n_OnInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id, IntPtr native_redirectUrl, IntPtr native_payload)
		{
			var __this = global::Java.Lang.Object.GetObject<IInAppCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			var redirectUrl = JNIEnv.GetString (native_redirectUrl, JniHandleOwnership.DoNotTransfer);
			var payload = JNIEnv.GetString (native_payload, JniHandleOwnership.DoNotTransfer);
			__this.OnInAppClick (id, redirectUrl, payload);
		}

		IntPtr id_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Calls Java onInAppClick with three strings in the order id, redirectUrl, payload; the
		/// order must match the signature string, since JNI passes arguments by position.
		/// </summary>
		public unsafe void OnInAppClick (string id, string redirectUrl, string payload)
		{
			if (id_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onInAppClick", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			// Each string becomes a separate local reference, so all three are deleted after the
			// call.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_redirectUrl = JNIEnv.NewString (redirectUrl);
			IntPtr native_payload = JNIEnv.NewString (payload);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_id);
			__args [1] = new JValue (native_redirectUrl);
			__args [2] = new JValue (native_payload);
			JNIEnv.CallVoidMethod (Handle, id_onInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_id);
			JNIEnv.DeleteLocalRef (native_redirectUrl);
			JNIEnv.DeleteLocalRef (native_payload);
		}

		static Delegate cb_onInAppDismissed_Ljava_lang_String_;
		/// <summary>
		/// Builds the dismissal delegate once; it has only three IntPtr parameters because the
		/// callback takes a single string.
		/// </summary>
		static Delegate GetOnInAppDismissed_Ljava_lang_String_Handler ()
		{
			if (cb_onInAppDismissed_Ljava_lang_String_ == null)
				cb_onInAppDismissed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnInAppDismissed_Ljava_lang_String_));
			return cb_onInAppDismissed_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the single id string and forwards it to the managed OnInAppDismissed.
		/// </summary>
		static void n_OnInAppDismissed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			var __this = global::Java.Lang.Object.GetObject<IInAppCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
			__this.OnInAppDismissed (id);
		}

		IntPtr id_onInAppDismissed_Ljava_lang_String_;
		/// <summary>
		/// Looks up Java onInAppDismissed on first use, passes id as one local string reference,
		/// and deletes that reference after the call.
		/// </summary>
		public unsafe void OnInAppDismissed (string id)
		{
			if (id_onInAppDismissed_Ljava_lang_String_ == IntPtr.Zero)
				id_onInAppDismissed_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onInAppDismissed", "(Ljava/lang/String;)V");
			IntPtr native_id = JNIEnv.NewString (id);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_id);
			JNIEnv.CallVoidMethod (Handle, id_onInAppDismissed_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_id);
		}
	}
}
