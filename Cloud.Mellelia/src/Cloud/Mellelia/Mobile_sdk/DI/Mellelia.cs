/*
 * Declares the managed side of a Java library binding for Android, so that .NET code can reach the
 * Java types named in each Register attribute. ModulesKt wraps a Java class and exposes only the
 * peer plumbing shown here, with no callable members. The four interfaces mirror Java interfaces:
 * each member's Register attribute pairs the Java method name, its JNI signature and a connector
 * string that names a handler on an invoker class. The runtime uses that invoker when a Java
 * object implementing the interface comes into managed code.
 */
using Android.Runtime;

using Java.Interop;
using System;

namespace Cloud.Mellelia.Mobile_sdk.DI {
	/// <java-name>cloud/mellelia/mobile_sdk/di/ModulesKt</java-name>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/di/ModulesKt", DoNotGenerateAcw=true)]
	public sealed class ModulesKt : global::Java.Lang.Object {

/// <summary>
/// Returns the JNI handle of the Java class, taken from the shared _members table rather than
/// looked up again on each call.
/// </summary>
internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands every instance the same static _members, so member lookups on any wrapper resolve
		/// against the one Java class registered above.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle that Java.Lang.Object compares against when it decides how
		/// to dispatch calls for this wrapper.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type that pairs with ThresholdClass; both read from _members, so
		/// they stay consistent.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.di']/class[@name='ModulesKt']"
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/di/ModulesKt", typeof (ModulesKt));

		/// <summary>
		/// Wraps an existing Java reference, and the transfer value says who owns that handle. No
		/// public constructor is shown, so managed code cannot create a new Java instance of this
		/// class.
		/// </summary>
		internal ModulesKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
}
}

namespace Cloud.Mellelia.Mobile_sdk.Inapp.Domain {
	/// <summary>
	/// The empty signature and the invoker type name let the runtime wrap any Java implementation
	/// of this interface in IInAppGeoRepositoryInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/inapp/domain/InAppGeoRepository", "", "Cloud.Mellelia.Mobile_sdk.Inapp.Domain.IInAppGeoRepositoryInvoker")]
	public interface IInAppGeoRepository : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The JNI name and signature must match the Java method exactly, and the connector after
		/// them must name an existing handler on the invoker in the Binding.Mellelia assembly. The
		/// result may be null.
		/// </summary>
		[global::Android.Runtime.Register ("geoGeo", "()Lcloud/mellelia/mobile_sdk/inapp/domain/models/GeoTargeting;", "GetGeoGeoHandler:Cloud.Mellelia.Mobile_sdk.Inapp.Domain.IInAppGeoRepositoryInvoker, Binding.Mellelia")]
		Cloud.Mellelia.Mobile_sdk.Inapp.Domain.Models.GeoTargeting? GeoGeo ();
	}
}

namespace Cloud.Mellelia.Mobile_sdk.Inapp.Presentation {
	/// <summary>
	/// Java code that implements this interface, or managed code that passes an implementation to
	/// Java, receives in-app click and dismiss events through these two methods.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/inapp/presentation/InAppCallback", "", "Cloud.Mellelia.Mobile_sdk.Inapp.Presentation.IInAppCallbackInvoker")]
	public interface IInAppCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The signature takes three Java strings and returns void. Any of the strings may be null,
		/// which is why each managed parameter is string?.
		/// </summary>
		[global::Android.Runtime.Register ("onInAppClick", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnInAppClick_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Cloud.Mellelia.Mobile_sdk.Inapp.Presentation.IInAppCallbackInvoker, Binding.Mellelia")]
		void OnInAppClick (string? id, string? redirectUrl, string? payload);

		/// <summary>
		/// Takes one nullable Java string and returns void.
		/// </summary>
		[global::Android.Runtime.Register ("onInAppDismissed", "(Ljava/lang/String;)V", "GetOnInAppDismissed_Ljava_lang_String_Handler:Cloud.Mellelia.Mobile_sdk.Inapp.Presentation.IInAppCallbackInvoker, Binding.Mellelia")]
		void OnInAppDismissed (string? id);
	}
}

namespace Cloud.Mellelia.Mobile_sdk.Logger {
	/// <summary>
	/// Each method maps to a one-letter Java method name; the managed names keep those letters as
	/// they stand.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/logger/MelleliaLogger", "", "Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLoggerInvoker")]
	public interface IMelleliaLogger : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The JNI signature takes a Java Object and a String. The parent argument is passed
		/// through as a Java.Lang.Object, so any Java peer can be given.
		/// </summary>
		[global::Android.Runtime.Register ("d", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetD_Ljava_lang_Object_Ljava_lang_String_Handler:Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLoggerInvoker, Binding.Mellelia")]
		void D (global::Java.Lang.Object? parent, string? message);

		[global::Android.Runtime.Register ("e", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetE_Ljava_lang_Object_Ljava_lang_String_Handler:Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLoggerInvoker, Binding.Mellelia")]
		void E (global::Java.Lang.Object? parent, string? message);

		/// <summary>
		/// Shares the Java name "e" with the two-argument overload. The JNI signature tells them
		/// apart, and the connector name includes the Throwable parameter so each overload gets its
		/// own handler.
		/// </summary>
		[global::Android.Runtime.Register ("e", "(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetE_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_Handler:Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLoggerInvoker, Binding.Mellelia")]
		void E (global::Java.Lang.Object? parent, string? message, global::Java.Lang.Throwable exception);

		[global::Android.Runtime.Register ("i", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetI_Ljava_lang_Object_Ljava_lang_String_Handler:Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLoggerInvoker, Binding.Mellelia")]
		void I (global::Java.Lang.Object? parent, string? message);

		/// <summary>
		/// Same shape as D, E and I: a parent object and a nullable message.
		/// </summary>
		[global::Android.Runtime.Register ("w", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetW_Ljava_lang_Object_Ljava_lang_String_Handler:Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLoggerInvoker, Binding.Mellelia")]
		void W (global::Java.Lang.Object? parent, string? message);

		/// <summary>
		/// Overloads W the same way E is overloaded, adding a non-nullable Throwable that is
		/// matched by its own JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("w", "(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetW_Ljava_lang_Object_Ljava_lang_String_Ljava_lang_Throwable_Handler:Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLoggerInvoker, Binding.Mellelia")]
		void W (global::Java.Lang.Object? parent, string? message, global::Java.Lang.Throwable exception);
	}
}

namespace Cloud.Mellelia.Mobile_sdk.Pushes {
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/MelleliaPushService", "", "Cloud.Mellelia.Mobile_sdk.Pushes.IMelleliaPushServiceInvoker")]
	public interface IMelleliaPushService : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Takes a logger and an exception handler, both typed as non-nullable, and returns a
		/// PushServiceHandler. The return type is also declared without a nullable marker.
		/// </summary>
		[global::Android.Runtime.Register ("getServiceHandler", "(Lcloud/mellelia/mobile_sdk/logger/MelleliaLogger;Lcloud/mellelia/mobile_sdk/utils/ExceptionHandler;)Lcloud/mellelia/mobile_sdk/pushes/PushServiceHandler;", "GetGetServiceHandler_Lcloud_mellelia_mobile_sdk_logger_MelleliaLogger_Lcloud_mellelia_mobile_sdk_utils_ExceptionHandler_Handler:Cloud.Mellelia.Mobile_sdk.Pushes.IMelleliaPushServiceInvoker, Binding.Mellelia")]
		Cloud.Mellelia.Mobile_sdk.Pushes.PushServiceHandler GetServiceHandler (Cloud.Mellelia.Mobile_sdk.Logger.IMelleliaLogger logger, Cloud.Mellelia.Mobile_sdk.Utils.ExceptionHandler exceptionHandler);
	}
}
