/*
 * Binds a Java abstract push-service handler class to managed code, and calls flow in both
 * directions. A managed subclass implements the abstract members. Java reaches those members
 * through the static `n_*` callbacks, which the `Register` connector names find through the lazily
 * cached delegates. Calls the other way go through `PushServiceHandlerInvoker`, which wraps a Java
 * object and forwards each abstract member to Java with virtual dispatch. `GetAdsIdentification`
 * and `IsServiceAvailable` call the Java class's own implementations directly, and the nested
 * `Companion` wraps the Java companion object.
 */
using System;
using Android.Runtime;

namespace Cloud.Mellelia.Mobile_sdk.Pushes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushServiceHandler']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/PushServiceHandler", DoNotGenerateAcw=true)]
	public abstract partial class PushServiceHandler : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI handle of the Java `PushServiceHandler` class, cached by the base type's
		/// `_members` table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the base type's member table; the invoker overrides this with its own table.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The default .ctor() dynamically constructs the managed type.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with `ThresholdType`, names the Java class and managed type this base binding
		/// stands for, which the base class uses when dispatching calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by subclasses and the invoker to wrap an existing Java object; `transfer` decides
		/// who owns the reference.
		/// </summary>
		protected PushServiceHandler (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushServiceHandler']/constructor[@name='PushServiceHandler' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PushServiceHandler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached to this peer, so no new one
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			// `GetType()` passes the concrete managed subclass, so the Java object created is the
			// one tied to that subclass. The handle is bound before `FinishCreateInstance` runs
			// the Java constructor, so any call into managed code during it finds this peer.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// The third `Register` value names the static method that returns the delegate Java uses
		/// to reach a managed override of this getter.
		/// </summary>
		public abstract string NotificationProvider {
			[global::Android.Runtime.Register ("getNotificationProvider", "()Ljava/lang/String;", "GetGetNotificationProviderHandler")]
			get;
		}

		/// <summary>
		/// Managed subclasses override this to turn a provider-specific message object into a
		/// `RemoteMessage`; Java calls reach it through
		/// `n_ConvertToRemoteMessage_Ljava_lang_Object_`.
		/// </summary>
		[global::Android.Runtime.Register ("convertToRemoteMessage", "(Ljava/lang/Object;)Lcloud/mellelia/mobile_sdk/pushes/RemoteMessage;", "GetConvertToRemoteMessage_Ljava_lang_Object_Handler")]
		public abstract global::Cloud.Mellelia.Mobile_sdk.Pushes.RemoteMessage ConvertToRemoteMessage (global::Java.Lang.Object? message);

		/// <summary>
		/// Java calls reach a managed override of this method through
		/// `n_EnsureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_`.
		/// </summary>
		[global::Android.Runtime.Register ("ensureVersionCompatibility", "(Landroid/content/Context;Ljava/lang/Object;)V", "GetEnsureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_Handler")]
		public abstract void EnsureVersionCompatibility (global::Android.Content.Context? context, global::Java.Lang.Object? logParent);

		/// <summary>
		/// Java calls reach a managed override of this method through
		/// `n_InitService_Landroid_content_Context_`.
		/// </summary>
		[global::Android.Runtime.Register ("initService", "(Landroid/content/Context;)V", "GetInitService_Landroid_content_Context_Handler")]
		public abstract void InitService (global::Android.Content.Context? context);

		/// <summary>
		/// This is protected on the managed side, but Java can still call it through
		/// `n_IsAvailable_Landroid_content_Context_`.
		/// </summary>
		[global::Android.Runtime.Register ("isAvailable", "(Landroid/content/Context;)Z", "GetIsAvailable_Landroid_content_Context_Handler")]
		protected abstract bool IsAvailable (global::Android.Content.Context? context);

		/// <summary>
		/// This static field caches the delegate, which is created on first request and then reused
		/// for every later call from Java.
		/// </summary>
		static Delegate? cb_getNotificationProvider;
		/// <summary>
		/// Java invokes this when `getNotificationProvider` is called on an object backed by a
		/// managed subclass. `DoNotTransfer` leaves the caller's reference alone. `NewString`
		/// returns a fresh local reference, which JNI hands back to the Java caller.
		/// </summary>
		static IntPtr n_GetNotificationProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler __this = global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.NewString (__this.NotificationProvider);
		}

		/// <summary>
		/// `JNINativeWrapper.CreateDelegate` wraps the callback for use across the JNI boundary;
		/// the wrapped delegate is kept in `cb_getNotificationProvider`.
		/// </summary>
		static Delegate GetGetNotificationProviderHandler ()
		{
			if (cb_getNotificationProvider == null)
				cb_getNotificationProvider = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationProvider);
			return cb_getNotificationProvider;
		}

		static Delegate? cb_convertToRemoteMessage_Ljava_lang_Object_;
		/// <summary>
		/// Both incoming references stay owned by the Java caller, and the message is wrapped only
		/// as a plain `Java.Lang.Object`.
		/// </summary>
		static IntPtr n_ConvertToRemoteMessage_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler __this = global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The `!` does not rule out null: a Java null message arrives here as a C# null and is
			// passed on unchanged.
			global::Java.Lang.Object? message = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_message, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// `ToLocalJniHandle` returns a new local reference to the result for the Java caller,
			// and a null result becomes a Java null.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ConvertToRemoteMessage (message));
		}

		/// <summary>
		/// Lazily builds the callback for `convertToRemoteMessage` and keeps it in its static
		/// field.
		/// </summary>
		static Delegate GetConvertToRemoteMessage_Ljava_lang_Object_Handler ()
		{
			if (cb_convertToRemoteMessage_Ljava_lang_Object_ == null)
				cb_convertToRemoteMessage_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ConvertToRemoteMessage_Ljava_lang_Object_);
			return cb_convertToRemoteMessage_Ljava_lang_Object_;
		}

		static Delegate? cb_ensureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_;
		/// <summary>
		/// The context and the log parent are wrapped without taking ownership; either may be null
		/// if Java passed null.
		/// </summary>
		static void n_EnsureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_logParent)
		{
			global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler __this = global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? logParent = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_logParent, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.EnsureVersionCompatibility (context, logParent);
		}

		/// <summary>
		/// Lazily builds the `Action` callback for `ensureVersionCompatibility`, since that Java
		/// method returns `void`.
		/// </summary>
		static Delegate GetEnsureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_Handler ()
		{
			if (cb_ensureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_ == null)
				cb_ensureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnsureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_);
			return cb_ensureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushServiceHandler']/method[@name='getAdsIdentification' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getAdsIdentification", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public unsafe string GetAdsIdentification (global::Android.Content.Context? context)
		{
			// The non-virtual call runs the Java class's own `getAdsIdentification`, even on a
			// subclass instance.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null context is sent as a Java null; otherwise the wrapper's current handle is
				// passed.
				__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
				const string __id = "getAdsIdentification.(Landroid/content/Context;)Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The `!` only silences the nullable warning, so a Java null result still comes
				// back as null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// `KeepAlive` keeps the context wrapper reachable until the call returns, so its
				// handle cannot be released while Java is using it.
				global::System.GC.KeepAlive (context);
			}
		}

		static Delegate? cb_initService_Landroid_content_Context_;
		/// <summary>
		/// Recovers the managed peer and the context without taking ownership, then runs the
		/// subclass's `InitService`.
		/// </summary>
		static void n_InitService_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler __this = global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.InitService (context);
		}

		/// <summary>
		/// Lazily builds the `Action` callback for `initService` and caches it.
		/// </summary>
		static Delegate GetInitService_Landroid_content_Context_Handler ()
		{
			if (cb_initService_Landroid_content_Context_ == null)
				cb_initService_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitService_Landroid_content_Context_);
			return cb_initService_Landroid_content_Context_;
		}

		static Delegate? cb_isAvailable_Landroid_content_Context_;
		/// <summary>
		/// The managed `bool` returned here is marshalled back to Java as the `Z` result of
		/// `isAvailable`.
		/// </summary>
		static bool n_IsAvailable_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler __this = global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.IsAvailable (context);
			return __ret;
		}

		/// <summary>
		/// The delegate type ends in `bool` to match the `Z` return in the Java signature.
		/// </summary>
		static Delegate GetIsAvailable_Landroid_content_Context_Handler ()
		{
			if (cb_isAvailable_Landroid_content_Context_ == null)
				cb_isAvailable_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsAvailable_Landroid_content_Context_);
			return cb_isAvailable_Landroid_content_Context_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushServiceHandler']/method[@name='isServiceAvailable' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isServiceAvailable", "(Landroid/content/Context;)Z", "")]
		public unsafe bool IsServiceAvailable (global::Android.Content.Context? context)
		{
			// This is a non-virtual call to the Java class's own `isServiceAvailable`, and the
			// context is kept alive for the duration of the call.
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
				const string __id = "isServiceAvailable.(Landroid/content/Context;)Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// This is the member table for the abstract type itself; the invoker keeps a separate
		/// table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/PushServiceHandler", typeof (PushServiceHandler));

		// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushServiceHandler']/class[@name='Companion']"
		[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/PushServiceHandler$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {
			/// <summary>
			/// Returns the JNI handle of the Java `PushServiceHandler$Companion` class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The default .ctor() dynamically constructs the managed type.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only wraps an existing Java companion reference; no path here creates a Java
			/// companion.
			/// </summary>
			internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// The key uses the `$`-separated JNI name of the nested Java class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/PushServiceHandler$Companion", typeof (global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler.Companion));
		}
	}

	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/PushServiceHandler", DoNotGenerateAcw=true)]
	internal partial class PushServiceHandlerInvoker : global::Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler {

		/// <summary>
		/// Wraps an existing Java `PushServiceHandler` whose implementation lives in Java; every
		/// abstract member below forwards to that Java object.
		/// </summary>
		public PushServiceHandlerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		public override unsafe string NotificationProvider {
			[global::Android.Runtime.Register ("getNotificationProvider", "()Ljava/lang/String;", "GetGetNotificationProviderHandler")]
			get {
				const string __id = "getNotificationProvider.()Ljava/lang/String;";
				// The abstract-method call dispatches virtually in Java, so the concrete Java
				// subclass's override runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("convertToRemoteMessage", "(Ljava/lang/Object;)Lcloud/mellelia/mobile_sdk/pushes/RemoteMessage;", "GetConvertToRemoteMessage_Ljava_lang_Object_Handler")]
		public override unsafe global::Cloud.Mellelia.Mobile_sdk.Pushes.RemoteMessage ConvertToRemoteMessage (global::Java.Lang.Object? message)
		{
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null message is passed to Java as null.
				__args [0] = new global::Java.Interop.JniArgumentValue (message == null ? IntPtr.Zero : ((global::Java.Lang.Object)message).Handle);
				const string __id = "convertToRemoteMessage.(Ljava/lang/Object;)Lcloud/mellelia/mobile_sdk/pushes/RemoteMessage;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// This takes ownership of the returned local reference and wraps it as a
				// `RemoteMessage`.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.RemoteMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the message wrapper alive until Java has finished with its handle.
				global::System.GC.KeepAlive (message);
			}
		}

		[global::Android.Runtime.Register ("ensureVersionCompatibility", "(Landroid/content/Context;Ljava/lang/Object;)V", "GetEnsureVersionCompatibility_Landroid_content_Context_Ljava_lang_Object_Handler")]
		public override unsafe void EnsureVersionCompatibility (global::Android.Content.Context? context, global::Java.Lang.Object? logParent)
		{
			try {
				// The two slots follow the signature order: context first, log parent second.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (logParent == null ? IntPtr.Zero : ((global::Java.Lang.Object)logParent).Handle);
				const string __id = "ensureVersionCompatibility.(Landroid/content/Context;Ljava/lang/Object;)V";
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers must stay reachable until the call returns, or their handles could
				// be released while Java is still using them.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (logParent);
			}
		}

		[global::Android.Runtime.Register ("initService", "(Landroid/content/Context;)V", "GetInitService_Landroid_content_Context_Handler")]
		public override unsafe void InitService (global::Android.Content.Context? context)
		{
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null context is passed to Java as null.
				__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
				const string __id = "initService.(Landroid/content/Context;)V";
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		[global::Android.Runtime.Register ("isAvailable", "(Landroid/content/Context;)Z", "GetIsAvailable_Landroid_content_Context_Handler")]
		protected override unsafe bool IsAvailable (global::Android.Content.Context? context)
		{
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
				const string __id = "isAvailable.(Landroid/content/Context;)Z";
				// Dispatches virtually to the Java implementation and returns its `boolean` result
				// directly.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// This table uses the same Java class name but is keyed to the invoker type, so its method
		/// lookups do not share entries with the abstract base's table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/PushServiceHandler", typeof (PushServiceHandlerInvoker));

		/// <summary>
		/// Overrides the base table so the calls above resolve through the invoker's `_members`.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
