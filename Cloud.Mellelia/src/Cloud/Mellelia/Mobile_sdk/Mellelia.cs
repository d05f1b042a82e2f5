#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk {
	/// <summary>
	/// Ties this managed type to the Java class of the same path; DoNotGenerateAcw=true stops the
	/// build from emitting an Android callable wrapper, since the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/Mellelia", DoNotGenerateAcw=true)]
	public sealed class Mellelia : global::Java.Lang.Object {

		/// <summary>
		/// Declared with new so it hides the base member; it hands out the Java class handle that
		/// _members has resolved.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single lookup table shared by every member of the class, keyed by the JNI class name;
		/// method and field IDs are resolved through it by name and signature, so the string must
		/// match the Java class exactly or the first lookup fails at run time.
		/// </summary>
		private static readonly JniPeerMembers _members =
			new XAPeerMembers ("cloud/mellelia/mobile_sdk/Mellelia", typeof (Mellelia));

		[global::Android.Runtime.Register ("INSTANCE")]
		public static Cloud.Mellelia.Mobile_sdk.Mellelia Instance {
			get {
				// Reads the Java static field on every access, with no cache on the managed side;
				// TransferLocalRef hands the returned local reference to GetObject, which releases
				// it after producing the managed wrapper.
				return global::Java.Lang.Object.GetObject<Cloud.Mellelia.Mobile_sdk.Mellelia> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcloud/mellelia/mobile_sdk/Mellelia;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The only constructor is internal and takes an existing Java handle, so managed code
		/// never creates a new Java object here; the runtime uses it to wrap handles such as the
		/// one Instance returns.
		/// </summary>
		internal Mellelia (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning the shared table lets the base class resolve members against this Java
			// class rather than java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Threshold class and type tell the runtime which Java class and managed type the
			// nonvirtual calls in this class belong to.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A C# const is copied into calling code at build time, so reading it never touches JNI;
		/// if the Java field changes, the value here does not change with it.
		/// </summary>
		[global::Android.Runtime.Register ("IS_OPENED_FROM_PUSH_BUNDLE_KEY")]
		public const string IsOpenedFromPushBundleKey = "isOpenedFromPush";

		/// <summary>
		/// Callers get an Obsolete warning when they read this property; the getter itself works
		/// like PushTokenSaveDate.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public string FmsTokenSaveDate {
			[global::Android.Runtime.Register ("getFmsTokenSaveDate", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getFmsTokenSaveDate.()Ljava/lang/String;";
		
				// Passes null for the argument array because the Java getter takes no parameters;
				// the call is nonvirtual, so it always reaches this class's own implementation.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the returned java.lang.String to a .NET string and frees the local
				// reference; a Java null comes back as null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same getter pattern as above, reading the Java getPushTokenSaveDate result on every
		/// access.
		/// </summary>
		public string PushTokenSaveDate {
			[global::Android.Runtime.Register ("getPushTokenSaveDate", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPushTokenSaveDate.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Also fetched anew on each read; nothing is stored on the managed side.
		/// </summary>
		public string SdkVersion {
			[global::Android.Runtime.Register ("getSdkVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSdkVersion.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='disposeDeviceUuidSubscription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("disposeDeviceUuidSubscription", "(Ljava/lang/String;)V", "")]
		public unsafe void DisposeDeviceUuidSubscription (string? subscriptionId)
		{
			// The name and signature pair, joined by a dot, is how _members finds and caches the
			// Java method ID, so it must agree with the argument array built below.
			const string __id = "disposeDeviceUuidSubscription.(Ljava/lang/String;)V";
			// Creates a JNI local reference holding a Java copy of the string; it belongs to this
			// method and must be freed in the finally block.
			IntPtr native_subscriptionId = global::Android.Runtime.JNIEnv.NewString (subscriptionId);
			try {
				// The stack array needs exactly one slot per Java parameter, in signature order; a
				// wrong count or order would hand Java values of the wrong type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_subscriptionId);
				// Runs the Java method synchronously on the calling thread, and any Java exception
				// is raised here.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Freeing the local reference in finally releases it whether the call returns or
				// throws; otherwise repeated calls on a long-lived thread could fill the JNI local
				// reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subscriptionId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='disposeFmsTokenSubscription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("disposeFmsTokenSubscription", "(Ljava/lang/String;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public unsafe void DisposeFmsTokenSubscription (string? subscriptionId)
		{
			// Same single-string marshaling as DisposeDeviceUuidSubscription; only the Java method
			// name differs, and the Obsolete attribute warns callers.
			const string __id = "disposeFmsTokenSubscription.(Ljava/lang/String;)V";
			IntPtr native_subscriptionId = global::Android.Runtime.JNIEnv.NewString (subscriptionId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_subscriptionId);
				// Passes this object's own Java handle as the receiver, so the unsubscription
				// happens on the INSTANCE object.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subscriptionId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='disposePushTokenSubscription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("disposePushTokenSubscription", "(Ljava/lang/String;)V", "")]
		public unsafe void DisposePushTokenSubscription (string? subscriptionId)
		{
			// Third variant of the unsubscribe pattern, aimed at the push token subscription.
			const string __id = "disposePushTokenSubscription.(Ljava/lang/String;)V";
			IntPtr native_subscriptionId = global::Android.Runtime.JNIEnv.NewString (subscriptionId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_subscriptionId);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subscriptionId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='executeAsyncOperation' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("executeAsyncOperation", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void ExecuteAsyncOperation (global::Android.Content.Context? context, string? operationSystemName, string? operationBodyJson)
		{
			const string __id = "executeAsyncOperation.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V";
			// Both strings become local references before the try and are freed together in the
			// finally block.
			IntPtr native_operationSystemName = global::Android.Runtime.JNIEnv.NewString (operationSystemName);
			IntPtr native_operationBodyJson = global::Android.Runtime.JNIEnv.NewString (operationBodyJson);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context goes to Java as a null reference; a non-null Context is already a
				// Java.Lang.Object, so the cast always succeeds and only reads its handle.
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_operationSystemName);
				__args [2] = new JniArgumentValue (native_operationBodyJson);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive holds the managed Context wrapper reachable until Java has finished
				// with its handle, so a collection cannot dispose the wrapper in the middle of the
				// call.
				global::System.GC.KeepAlive (context);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_operationSystemName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_operationBodyJson);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='getPayloadFromPushIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("getPayloadFromPushIntent", "(Landroid/content/Intent;)Ljava/lang/String;", "")]
		public unsafe string? GetPayloadFromPushIntent (global::Android.Content.Intent? intent)
		{
			// No local reference is created for the Intent argument, so the finally block only
			// needs KeepAlive.
			const string __id = "getPayloadFromPushIntent.(Landroid/content/Intent;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((intent == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Returns null when the Java method returns null, for example when handed a null
				// intent it cannot read.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (intent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='getUrlFromPushIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("getUrlFromPushIntent", "(Landroid/content/Intent;)Ljava/lang/String;", "")]
		public unsafe string? GetUrlFromPushIntent (global::Android.Content.Intent? intent)
		{
			// Same marshaling as GetPayloadFromPushIntent; only the Java method name differs.
			const string __id = "getUrlFromPushIntent.(Landroid/content/Intent;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((intent == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (intent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='handleRemoteMessage' and count(parameter)=8 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.Object'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.Class'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.util.Map&lt;java.lang.String, java.lang.Class&lt;? extends android.app.Activity&gt;&gt;']]"
		[global::Android.Runtime.Register ("handleRemoteMessage", "(Landroid/content/Context;Ljava/lang/Object;Ljava/lang/String;Ljava/lang/String;ILjava/lang/Class;Ljava/lang/String;Ljava/util/Map;)Z", "")]
		public unsafe bool HandleRemoteMessage (global::Android.Content.Context? context, global::Java.Lang.Object? message, string? channelId, string? channelName, int pushSmallIcon, global::Java.Lang.Class? defaultActivity, string? channelDescription, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Class>? activities)
		{
			// The Z at the end of the signature marks a Java boolean result, which is why the
			// Boolean invoke variant is used below.
			const string __id = "handleRemoteMessage.(Landroid/content/Context;Ljava/lang/Object;Ljava/lang/String;Ljava/lang/String;ILjava/lang/Class;Ljava/lang/String;Ljava/util/Map;)Z";
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			IntPtr native_channelName = global::Android.Runtime.JNIEnv.NewString (channelName);
			IntPtr native_channelDescription = global::Android.Runtime.JNIEnv.NewString (channelDescription);
			// Copies the dictionary into a java.util.Map and returns a local reference to it; that
			// reference is deleted in finally with the three strings.
			IntPtr native_activities = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Class>.ToLocalJniHandle (activities);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The message must already be a Java object; its handle is passed as is, with no
				// conversion.
				__args [1] = new JniArgumentValue ((message == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				__args [2] = new JniArgumentValue (native_channelId);
				__args [3] = new JniArgumentValue (native_channelName);
				// The int goes by value as a Java int, so no local reference or cleanup is needed
				// for it.
				__args [4] = new JniArgumentValue (pushSmallIcon);
				__args [5] = new JniArgumentValue ((defaultActivity == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) defaultActivity).Handle);
				__args [6] = new JniArgumentValue (native_channelDescription);
				// Slot order follows the Java signature, which puts the description string after
				// the default activity class and before the map.
				__args [7] = new JniArgumentValue (native_activities);
				// Returns the Java boolean result straight to the caller; the finally block still
				// runs first to release all four local references.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (message);
				global::System.GC.KeepAlive (defaultActivity);
				// Keeps the managed dictionary alive as well as the Java map built from it,
				// matching the other reference arguments.
				global::System.GC.KeepAlive (activities);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelDescription);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_activities);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='init' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='cloud.mellelia.mobile_sdk.MelleliaConfiguration'] and parameter[3][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.pushes.IMelleliaPushService&gt;']]"
		[global::Android.Runtime.Register ("init", "(Landroid/content/Context;Lcloud/mellelia/mobile_sdk/MelleliaConfiguration;Ljava/util/List;)V", "")]
		public unsafe void Init (global::Android.Content.Context? context, global::Cloud.Mellelia.Mobile_sdk.MelleliaConfiguration? configuration, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Pushes.IMelleliaPushService>? pushServices)
		{
			const string __id = "init.(Landroid/content/Context;Lcloud/mellelia/mobile_sdk/MelleliaConfiguration;Ljava/util/List;)V";
			// Converts the managed list into a java.util.List local reference before the try, so
			// the finally block can delete it.
			IntPtr native_pushServices = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Pushes.IMelleliaPushService>.ToLocalJniHandle (pushServices);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Configuration is passed by its Handle directly, without a cast; null becomes a
				// Java null.
				__args [1] = new JniArgumentValue ((configuration == null) ? global::System.IntPtr.Zero : configuration.Handle);
				__args [2] = new JniArgumentValue (native_pushServices);
				// All three values go to the Java init method in one call; what Java does with
				// them is decided on the Java side.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (configuration);
				global::System.GC.KeepAlive (pushServices);
				// Only the list handle was created here, so it is the only local reference
				// deleted; the Context and configuration handles belong to their wrappers.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pushServices);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='initPushServices' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.pushes.IMelleliaPushService&gt;']]"
		[global::Android.Runtime.Register ("initPushServices", "(Landroid/content/Context;Ljava/util/List;)V", "")]
		public unsafe void InitPushServices (global::Android.Content.Context? context, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Pushes.IMelleliaPushService>? pushServices)
		{
			const string __id = "initPushServices.(Landroid/content/Context;Ljava/util/List;)V";
			// Uses the same list conversion as Init, but without a configuration argument.
			IntPtr native_pushServices = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Pushes.IMelleliaPushService>.ToLocalJniHandle (pushServices);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_pushServices);
				// Two slots only: context first, then the converted list, as the signature
				// requires.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (pushServices);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pushServices);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='onNewIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onNewIntent", "(Landroid/content/Intent;)V", "")]
		public unsafe void OnNewIntent (global::Android.Content.Intent? intent)
		{
			// Passes the Intent handle through with no conversion; the method returns nothing.
			const string __id = "onNewIntent.(Landroid/content/Intent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((intent == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				// Called nonvirtually on the singleton's handle, like every other method here.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (intent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='onPushClicked' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onPushClicked", "(Landroid/content/Context;Landroid/content/Intent;)Z", "")]
		public unsafe bool OnPushClicked (global::Android.Content.Context? context, global::Android.Content.Intent? intent)
		{
			// Overload that takes an Intent and returns a Java boolean; the other OnPushClicked
			// overload below is told apart by its signature string.
			const string __id = "onPushClicked.(Landroid/content/Context;Landroid/content/Intent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((intent == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				// A null context or intent is passed to Java as null; no local references need
				// freeing for this overload.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (intent);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='onPushClicked' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onPushClicked", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void OnPushClicked (global::Android.Content.Context? context, string? uniqKey, string? buttonUniqKey)
		{
			// This overload takes two identifier strings and returns nothing; its signature ends
			// in V instead of Z.
			const string __id = "onPushClicked.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_uniqKey = global::Android.Runtime.JNIEnv.NewString (uniqKey);
			IntPtr native_buttonUniqKey = global::Android.Runtime.JNIEnv.NewString (buttonUniqKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The uniqKey string fills the second slot and the button key the third, matching
				// the Java parameter order.
				__args [1] = new JniArgumentValue (native_uniqKey);
				__args [2] = new JniArgumentValue (native_buttonUniqKey);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uniqKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buttonUniqKey);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='onPushReceived' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onPushReceived", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe void OnPushReceived (global::Android.Content.Context? context, string? uniqKey)
		{
			const string __id = "onPushReceived.(Landroid/content/Context;Ljava/lang/String;)V";
			// One string local reference is made and freed; the context handle is borrowed from
			// its wrapper.
			IntPtr native_uniqKey = global::Android.Runtime.JNIEnv.NewString (uniqKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_uniqKey);
				// Forwards the received push identifier to Java along with the context.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uniqKey);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='registerInAppCallback' and count(parameter)=1 and parameter[1][@type='cloud.mellelia.mobile_sdk.inapp.presentation.InAppCallback']]"
		[global::Android.Runtime.Register ("registerInAppCallback", "(Lcloud/mellelia/mobile_sdk/inapp/presentation/InAppCallback;)V", "")]
		public unsafe void RegisterInAppCallback (global::Cloud.Mellelia.Mobile_sdk.Inapp.Presentation.IInAppCallback? inAppCallback)
		{
			const string __id = "registerInAppCallback.(Lcloud/mellelia/mobile_sdk/inapp/presentation/InAppCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface value is cast through object to Java.Lang.Object, so an
				// implementation that does not derive from Java.Lang.Object throws
				// InvalidCastException here, before any Java call.
				__args [0] = new JniArgumentValue ((inAppCallback == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) (object) inAppCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback wrapper alive only for the length of the call; whether Java
				// keeps its own reference afterwards is up to the Java side.
				global::System.GC.KeepAlive (inAppCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='cloud.mellelia.mobile_sdk.logger.Level']]"
		[global::Android.Runtime.Register ("setLogLevel", "(Lcloud/mellelia/mobile_sdk/logger/Level;)V", "")]
		public unsafe void SetLogLevel (global::Cloud.Mellelia.Mobile_sdk.Logger.Level? level)
		{
			const string __id = "setLogLevel.(Lcloud/mellelia/mobile_sdk/logger/Level;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The level is passed as a Java object handle; a null level reaches Java as null.
				__args [0] = new JniArgumentValue ((level == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (level);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='setMessageHandling' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.pushes.handler.image.MelleliaImageFailureHandler'] and parameter[2][@type='cloud.mellelia.mobile_sdk.pushes.handler.image.MelleliaImageLoader']]"
		[global::Android.Runtime.Register ("setMessageHandling", "(Lcloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler;Lcloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageLoader;)V", "")]
		public unsafe void SetMessageHandling (global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.IMelleliaImageFailureHandler? imageFailureHandler, global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.IMelleliaImageLoader? imageLoader)
		{
			// Both handler arguments are interfaces, so each goes through the same
			// object-then-Java.Lang.Object cast as RegisterInAppCallback.
			const string __id = "setMessageHandling.(Lcloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler;Lcloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageLoader;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Either handler may be null on its own; each null becomes a Java null in its
				// slot.
				__args [0] = new JniArgumentValue ((imageFailureHandler == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) (object) imageFailureHandler).Handle);
				__args [1] = new JniArgumentValue ((imageLoader == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) (object) imageLoader).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (imageFailureHandler);
				// Both wrappers stay reachable until the Java call returns, so neither handle can
				// be released during it.
				global::System.GC.KeepAlive (imageLoader);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk']/class[@name='Mellelia']/method[@name='updatePushToken' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("updatePushToken", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe void UpdatePushToken (global::Android.Content.Context? context, string? token)
		{
			const string __id = "updatePushToken.(Landroid/content/Context;Ljava/lang/String;)V";
			// The token string becomes a local reference that the finally block deletes after the
			// call.
			IntPtr native_token = global::Android.Runtime.JNIEnv.NewString (token);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_token);
				// Sends the context and the token to Java in that order, as the signature
				// requires.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_token);
			}
		}
	}
}
#pragma warning restore 1591
