/*
 * Bridges Java objects and .NET through JNI. IDoNotInlineInvoker wraps a Java object of the
 * DoNotInline annotation type. Calls from .NET go through its instance methods, which look up a
 * method ID on first use against the object's runtime class and then call through JNIEnv. Calls
 * from Java arrive at the static n_ callbacks, which the Get...Handler methods hand out once as
 * delegates; each finds the managed peer and calls its member. The constructor sets class_ref
 * before any instance call can run, and Dispose releases it. The interfaces map each member to a
 * Java name, a JNI signature and a handler through Register attributes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Yandex.Metrica.Billing_interface {
	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.billing_interface']/interface-annotation[@extends='java/lang/annotation/Annotation']"
	[Register ("com/yandex/metrica/billing_interface/DoNotInline", DoNotGenerateAcw=true)]
	internal class IDoNotInlineInvoker : global::Java.Lang.Object, global::Com.Yandex.Metrica.Billing_interface.IDoNotInline, global::Java.Lang.Annotation.IAnnotation {

		/// <summary>
		/// Resolves the Java class by its JNI name and ties it to this managed type. The field is
		/// static, so all invokers share one lookup, and both java_class_ref and JniPeerMembers
		/// read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/yandex/metrica/billing_interface/DoNotInline", typeof (IDoNotInlineInvoker));

		/// <summary>
		/// Handle of the declared Java class, not of an instance's runtime class. Validate uses it
		/// for the type check, while every method lookup uses the per-instance class_ref instead.
		/// </summary>
		static IntPtr java_class_ref {
			// The returned handle belongs to the shared class lookup in _members, so code here
			// only reads it and never deletes it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Kept out of debugger and editor listings. Every instance returns the same shared static
		/// set of peer members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns class_ref, so the value is IntPtr.Zero until the constructor body has run and
		/// again after Dispose.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type recorded in the shared peer members, which is
		/// IDoNotInlineInvoker because that type was passed when _members was built.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, owned by this
		/// instance. It is set once in the constructor and deleted and zeroed in Dispose, and every
		/// id_ cache below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a JNI handle typed as the interface. The transfer value
		/// tells the runtime whether to take over the caller's reference (TransferLocalRef) or
		/// leave it with the caller (DoNotTransfer). The new modifier hides the base GetObject that
		/// has the same parameters.
		/// </summary>
		public static new IDoNotInline? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Passes handle and transfer straight to the runtime lookup, which reuses a registered
			// managed peer or builds a wrapper; a zero handle yields null, hence the nullable
			// return.
			return global::Java.Lang.Object.GetObject<IDoNotInline> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so the type check happens before any
		/// wrapper state exists. On a match the same handle is passed through unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// Instance-of check against the declared class. A handle to an object of an unrelated
			// class throws InvalidCastException naming both classes, for example "Unable to
			// convert instance of type 'java.lang.String' to type
			// 'com.yandex.metrica.billing_interface.DoNotInline'."
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle),
						"com.yandex.metrica.billing_interface.DoNotInline"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference before the base dispose. The zero check together with the
		/// reset means a second Dispose call deletes nothing, so the same global reference is never
		/// deleted twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Only a non-zero reference is deleted, so disposing an instance whose constructor
			// body never set class_ref releases nothing.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Placed outside the if, so the field ends at IntPtr.Zero on every path, which is also
			// what ThresholdClass returns from then on.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, so a wrongly typed handle throws before the base constructor takes
		/// ownership as transfer directs. The body then records the object's runtime class, which
		/// can be any class implementing DoNotInline rather than the declared type itself.
		/// </summary>
		public IDoNotInlineInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only until the current JNI
			// frame returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoted to a global reference so it outlives this call and can be used by later
			// calls, including calls from other threads.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is freed at once because the global one now holds the class.
			// Leaving it would occupy a slot in the thread's local reference table until the frame
			// ends.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET calls of annotationType. It is held in a static field,
		/// so a single delegate is reused and stays reachable while native code may call it.
		/// </summary>
		static Delegate cb_annotationType;
#pragma warning disable 0169
		/// <summary>
		/// Not called from C# code here. Handlers of this kind are reached by name through the
		/// connector part of Register attributes, as in the interfaces below, which is why warning
		/// 0169 is silenced around them. The first call builds the delegate and later calls return
		/// the same one.
		/// </summary>
		static Delegate GetAnnotationTypeHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_AnnotationType so native code can call it.
			// The cast selects the PP_L shape: the environment and this pointers go in, and an
			// object reference comes out.
			if (cb_annotationType == null)
				cb_annotationType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AnnotationType);
			return cb_annotationType;
		}

		/// <summary>
		/// Entry point when Java code calls annotationType on the object. jnienv is the calling
		/// thread's JNI environment, and native__this is the Java object whose managed peer is
		/// used.
		/// </summary>
		static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because the Java caller still owns native__this. The returned
			// Class is turned into a new local reference, which the JNI caller receives as the
			// method's return value, and the ! asserts that the peer lookup found an object.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Yandex.Metrica.Billing_interface.IDoNotInline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AnnotationType ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for annotationType. It is cached per instance because it is looked up on this
		/// instance's class_ref, and IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_annotationType;
		/// <summary>
		/// Calls the Java method annotationType on the wrapped object. The name and the signature
		/// ()Ljava/lang/Class; (no arguments, returns a Class) must match the Java declaration
		/// exactly for the lookup to succeed.
		/// </summary>
		public unsafe global::Java.Lang.Class AnnotationType ()
		{
			// The lookup happens only on first use; later calls go straight to CallObjectMethod
			// with the stored ID.
			if (id_annotationType == IntPtr.Zero)
				id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
			// CallObjectMethod returns a local reference. TransferLocalRef hands it to the new
			// Class wrapper, which becomes responsible for releasing it, so no DeleteLocalRef is
			// needed here.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET equals, created once in the same way as
		/// cb_annotationType.
		/// </summary>
		static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate for equals, built on the first call with the PPL_Z shape. That
		/// shape takes two JNI pointers and one object reference and returns bool, matching the
		/// signature (Ljava/lang/Object;)Z.
		/// </summary>
		static Delegate GetEquals_Ljava_lang_Object_Handler ()
		{
			// The cast to _JniMarshal_PPL_Z must match the parameters and return type of
			// n_Equals_Ljava_lang_Object_ exactly, or the method group conversion does not
			// compile.
			if (cb_equals_Ljava_lang_Object_ == null)
				cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Equals_Ljava_lang_Object_);
			return cb_equals_Ljava_lang_Object_;
		}

		/// <summary>
		/// Runs when Java calls equals on the object. Both handles are wrapped without taking
		/// ownership, because the Java caller still owns native__this and native_obj, and the
		/// managed Equals result is returned as the JNI boolean.
		/// </summary>
		static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Metrica.Billing_interface.IDoNotInline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// No ! here because native_obj may be a Java null, in which case obj is null.
			var obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Equals (obj);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for equals, cached per instance against class_ref.
		/// </summary>
		IntPtr id_equals_Ljava_lang_Object_;
		/// <summary>
		/// Calls Java equals on the wrapped object, passing the handle of obj as the single
		/// argument.
		/// </summary>
		public unsafe bool Equals (global::Java.Lang.Object? obj)
		{
			if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
				id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
			// The one-element argument array lives on the stack. It costs no heap allocation and
			// is valid only during this call, which is why the method is unsafe.
			JValue* __args = stackalloc JValue [1];
			// A null obj becomes IntPtr.Zero, which Java receives as null; otherwise the existing
			// handle of obj is passed as it is.
			__args [0] = new JValue (obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			// Dispatches through the cached ID on the wrapped object and returns Java's boolean
			// result directly.
			var __rm = JNIEnv.CallBooleanMethod  (Handle, id_equals_Ljava_lang_Object_, __args);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET hashCode, created once like the others.
		/// </summary>
		static Delegate cb_hashCode;
#pragma warning disable 0169
		/// <summary>
		/// Builds the hashCode delegate on first use with the PP_I shape: two JNI pointers in and a
		/// 32-bit int out, matching ()I.
		/// </summary>
		static Delegate GetGetHashCodeHandler ()
		{
			if (cb_hashCode == null)
				cb_hashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
			return cb_hashCode;
		}

		/// <summary>
		/// Java-to-.NET hashCode: finds the peer and returns its GetHashCode value as the Java int.
		/// </summary>
		static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because the Java caller keeps ownership of native__this, so the
			// wrapper must not release it.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Metrica.Billing_interface.IDoNotInline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = __this.GetHashCode ();
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for hashCode, looked up on first use against class_ref.
		/// </summary>
		IntPtr id_hashCode;
		/// <summary>
		/// Returns the value of the Java object's own hashCode, fetched through JNI, rather than a
		/// value computed on the .NET side.
		/// </summary>
		public unsafe int GetHashCode ()
		{
			if (id_hashCode == IntPtr.Zero)
				id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
			var __rm = JNIEnv.CallIntMethod  (Handle, id_hashCode);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for Java-to-.NET toString.
		/// </summary>
		static Delegate cb_toString;
#pragma warning disable 0169
		/// <summary>
		/// Builds the toString delegate once with the PP_L shape, because a Java String is returned
		/// as an object reference.
		/// </summary>
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToString);
			return cb_toString;
		}

		/// <summary>
		/// Java-to-.NET toString: NewString turns the managed string from the peer into a new Java
		/// string, and that string's local reference is returned to the caller.
		/// </summary>
		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Yandex.Metrica.Billing_interface.IDoNotInline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ToString ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for toString, looked up lazily against class_ref.
		/// </summary>
		IntPtr id_toString;
		/// <summary>
		/// Calls Java toString on the wrapped object and returns the result as a .NET string.
		/// </summary>
		public unsafe string ToString ()
		{
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// GetString builds a managed string from the Java characters. With TransferLocalRef it
			// also deletes the local reference that CallObjectMethod returned.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef)!;
		}

	}
}

namespace Com.Yandex.Metrica {
	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='AppMetricaDeviceIDListener']"
	[global::Android.Runtime.Register ("com/yandex/metrica/AppMetricaDeviceIDListener", "", "Com.Yandex.Metrica.IAppMetricaDeviceIDListenerInvoker")]
	public interface IAppMetricaDeviceIDListener : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='AppMetricaDeviceIDListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.yandex.metrica.AppMetricaDeviceIDListener.Reason']]"
		[global::Android.Runtime.Register ("onError", "(Lcom/yandex/metrica/AppMetricaDeviceIDListener$Reason;)V", "GetOnError_Lcom_yandex_metrica_AppMetricaDeviceIDListener_Reason_Handler:Com.Yandex.Metrica.IAppMetricaDeviceIDListenerInvoker, Appmetrica")]
		void OnError (global::Com.Yandex.Metrica.AppMetricaDeviceIDListenerReason p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='AppMetricaDeviceIDListener']/method[@name='onLoaded' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onLoaded", "(Ljava/lang/String;)V", "GetOnLoaded_Ljava_lang_String_Handler:Com.Yandex.Metrica.IAppMetricaDeviceIDListenerInvoker, Appmetrica")]
		void OnLoaded (string? p0);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='DeferredDeeplinkListener']"
	[global::Android.Runtime.Register ("com/yandex/metrica/DeferredDeeplinkListener", "", "Com.Yandex.Metrica.IDeferredDeeplinkListenerInvoker")]
	public interface IDeferredDeeplinkListener : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='DeferredDeeplinkListener']/method[@name='onDeeplinkLoaded' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onDeeplinkLoaded", "(Ljava/lang/String;)V", "GetOnDeeplinkLoaded_Ljava_lang_String_Handler:Com.Yandex.Metrica.IDeferredDeeplinkListenerInvoker, Appmetrica")]
		void OnDeeplinkLoaded (string? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='DeferredDeeplinkListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.yandex.metrica.DeferredDeeplinkListener.Error'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onError", "(Lcom/yandex/metrica/DeferredDeeplinkListener$Error;Ljava/lang/String;)V", "GetOnError_Lcom_yandex_metrica_DeferredDeeplinkListener_Error_Ljava_lang_String_Handler:Com.Yandex.Metrica.IDeferredDeeplinkListenerInvoker, Appmetrica")]
		void OnError (global::Com.Yandex.Metrica.DeferredDeeplinkListenerError p0, string? p1);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='DeferredDeeplinkParametersListener']"
	[global::Android.Runtime.Register ("com/yandex/metrica/DeferredDeeplinkParametersListener", "", "Com.Yandex.Metrica.IDeferredDeeplinkParametersListenerInvoker")]
	public interface IDeferredDeeplinkParametersListener : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='DeferredDeeplinkParametersListener']/method[@name='onError' and (count(parameter)=2 and parameter[1][@type='com.yandex.metrica.DeferredDeeplinkParametersListener.Error'] and parameter[2][@type='java.lang.String'])]"
		[global::Android.Runtime.Register ("onError", "(Lcom/yandex/metrica/DeferredDeeplinkParametersListener$Error;Ljava/lang/String;)V", "GetOnError_Lcom_yandex_metrica_DeferredDeeplinkParametersListener_Error_Ljava_lang_String_Handler:Com.Yandex.Metrica.IDeferredDeeplinkParametersListenerInvoker, Appmetrica")]
		void OnError (global::Com.Yandex.Metrica.DeferredDeeplinkParametersListenerError p0, string? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='DeferredDeeplinkParametersListener']/method[@name='onParametersLoaded' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("onParametersLoaded", "(Ljava/util/Map;)V", "GetOnParametersLoaded_Ljava_util_Map_Handler:Com.Yandex.Metrica.IDeferredDeeplinkParametersListenerInvoker, Appmetrica")]
		void OnParametersLoaded (global::System.Collections.Generic.IDictionary<string, string>? p0);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IIdentifierCallback']"
	[global::Android.Runtime.Register ("com/yandex/metrica/IIdentifierCallback", "", "Com.Yandex.Metrica.IIdentifierCallbackInvoker")]
	public interface IIdentifierCallback : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IIdentifierCallback']/method[@name='onReceive' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("onReceive", "(Ljava/util/Map;)V", "GetOnReceive_Ljava_util_Map_Handler:Com.Yandex.Metrica.IIdentifierCallbackInvoker, Appmetrica")]
		void OnReceive (global::System.Collections.Generic.IDictionary<string, string>? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IIdentifierCallback']/method[@name='onRequestError' and count(parameter)=1 and parameter[1][@type='com.yandex.metrica.IIdentifierCallback.Reason']]"
		[global::Android.Runtime.Register ("onRequestError", "(Lcom/yandex/metrica/IIdentifierCallback$Reason;)V", "GetOnRequestError_Lcom_yandex_metrica_IIdentifierCallback_Reason_Handler:Com.Yandex.Metrica.IIdentifierCallbackInvoker, Appmetrica")]
		void OnRequestError (global::Com.Yandex.Metrica.IdentifierCallbackReason p0);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IMetricaService']"
	[global::Android.Runtime.Register ("com/yandex/metrica/IMetricaService", "", "Com.Yandex.Metrica.IMetricaServiceInvoker")]
	public interface IMetricaService : global::Android.OS.IInterface
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IMetricaService']/method[@name='a' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("a", "(Landroid/os/Bundle;)V", "GetA_Landroid_os_Bundle_Handler:Com.Yandex.Metrica.IMetricaServiceInvoker, Appmetrica")]
		void A (global::Android.OS.Bundle? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IMetricaService']/method[@name='a' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("a", "(ILandroid/os/Bundle;)V", "GetA_ILandroid_os_Bundle_Handler:Com.Yandex.Metrica.IMetricaServiceInvoker, Appmetrica")]
		void A (int p0, global::Android.OS.Bundle? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IMetricaService']/method[@name='b' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("b", "(Landroid/os/Bundle;)V", "GetB_Landroid_os_Bundle_Handler:Com.Yandex.Metrica.IMetricaServiceInvoker, Appmetrica")]
		void B (global::Android.OS.Bundle? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IMetricaService']/method[@name='reportData' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("reportData", "(Landroid/os/Bundle;)V", "GetReportData_Landroid_os_Bundle_Handler:Com.Yandex.Metrica.IMetricaServiceInvoker, Appmetrica")]
		void ReportData (global::Android.OS.Bundle? p0);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IParamsCallback']"
	[global::Android.Runtime.Register ("com/yandex/metrica/IParamsCallback", "", "Com.Yandex.Metrica.IParamsCallbackInvoker")]
	public interface IParamsCallback : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IParamsCallback']/method[@name='onReceive' and count(parameter)=1 and parameter[1][@type='com.yandex.metrica.IParamsCallback.Result']]"
		[global::Android.Runtime.Register ("onReceive", "(Lcom/yandex/metrica/IParamsCallback$Result;)V", "GetOnReceive_Lcom_yandex_metrica_IParamsCallback_Result_Handler:Com.Yandex.Metrica.IParamsCallbackInvoker, Appmetrica")]
		void OnReceive (global::Com.Yandex.Metrica.ParamsCallbackResult p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IParamsCallback']/method[@name='onRequestError' and (count(parameter)=2 and parameter[1][@type='com.yandex.metrica.IParamsCallback.Reason'] and parameter[2][@type='com.yandex.metrica.IParamsCallback.Result'])]"
		[global::Android.Runtime.Register ("onRequestError", "(Lcom/yandex/metrica/IParamsCallback$Reason;Lcom/yandex/metrica/IParamsCallback$Result;)V", "GetOnRequestError_Lcom_yandex_metrica_IParamsCallback_Reason_Lcom_yandex_metrica_IParamsCallback_Result_Handler:Com.Yandex.Metrica.IParamsCallbackInvoker, Appmetrica")]
		void OnRequestError (global::Com.Yandex.Metrica.ParamsCallbackReason p0, global::Com.Yandex.Metrica.ParamsCallbackResult p1);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']"
	[global::Android.Runtime.Register ("com/yandex/metrica/IReporter", "", "Com.Yandex.Metrica.IReporterInvoker")]
	public interface IReporter : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='getPluginExtension' and count(parameter)=0]"
		global::Com.Yandex.Metrica.Plugins.IPluginReporter? PluginExtension {
			// The Register sits on the getter because the Java method getPluginExtension, with
			// signature ()Lcom/yandex/metrica/plugins/IPluginReporter; (no arguments, one object
			// returned), is exposed as a read-only property.
			[global::Android.Runtime.Register ("getPluginExtension", "()Lcom/yandex/metrica/plugins/IPluginReporter;", "GetGetPluginExtensionHandler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")] get;
		}

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='pauseSession' and count(parameter)=0]"
		[global::Android.Runtime.Register ("pauseSession", "()V", "GetPauseSessionHandler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void PauseSession ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportECommerce' and count(parameter)=1 and parameter[1][@type='com.yandex.metrica.ecommerce.ECommerceEvent']]"
		[global::Android.Runtime.Register ("reportECommerce", "(Lcom/yandex/metrica/ecommerce/ECommerceEvent;)V", "GetReportECommerce_Lcom_yandex_metrica_ecommerce_ECommerceEvent_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportECommerce (global::Com.Yandex.Metrica.Ecommerce.ECommerceEvent? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportError' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/String;Ljava/lang/String;)V", "GetReportError_Ljava_lang_String_Ljava_lang_String_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportError (string? p0, string? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportError' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetReportError_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportError (string? p0, string? p1, global::Java.Lang.Throwable? p2);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportError' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "GetReportError_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportError (string? p0, global::Java.Lang.Throwable? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("reportEvent", "(Ljava/lang/String;)V", "GetReportEvent_Ljava_lang_String_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportEvent (string? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("reportEvent", "(Ljava/lang/String;Ljava/lang/String;)V", "GetReportEvent_Ljava_lang_String_Ljava_lang_String_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportEvent (string? p0, string? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("reportEvent", "(Ljava/lang/String;Ljava/util/Map;)V", "GetReportEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportEvent (string? p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportRevenue' and count(parameter)=1 and parameter[1][@type='com.yandex.metrica.Revenue']]"
		[global::Android.Runtime.Register ("reportRevenue", "(Lcom/yandex/metrica/Revenue;)V", "GetReportRevenue_Lcom_yandex_metrica_Revenue_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportRevenue (global::Com.Yandex.Metrica.Revenue? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportUnhandledException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register ("reportUnhandledException", "(Ljava/lang/Throwable;)V", "GetReportUnhandledException_Ljava_lang_Throwable_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportUnhandledException (global::Java.Lang.Throwable? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='reportUserProfile' and count(parameter)=1 and parameter[1][@type='com.yandex.metrica.profile.UserProfile']]"
		[global::Android.Runtime.Register ("reportUserProfile", "(Lcom/yandex/metrica/profile/UserProfile;)V", "GetReportUserProfile_Lcom_yandex_metrica_profile_UserProfile_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ReportUserProfile (global::Com.Yandex.Metrica.Profile.UserProfile? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='resumeSession' and count(parameter)=0]"
		[global::Android.Runtime.Register ("resumeSession", "()V", "GetResumeSessionHandler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void ResumeSession ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='sendEventsBuffer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("sendEventsBuffer", "()V", "GetSendEventsBufferHandler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void SendEventsBuffer ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='setStatisticsSending' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setStatisticsSending", "(Z)V", "GetSetStatisticsSending_ZHandler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void SetStatisticsSending (bool p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica']/interface[@name='IReporter']/method[@name='setUserProfileID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setUserProfileID", "(Ljava/lang/String;)V", "GetSetUserProfileID_Ljava_lang_String_Handler:Com.Yandex.Metrica.IReporterInvoker, Appmetrica")]
		void SetUserProfileID (string? p0);

	}
}

namespace Com.Yandex.Metrica.Impl.OB {
	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/A8", "", "Com.Yandex.Metrica.Impl.OB.IA8Invoker")]
	public interface IA8 : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()Ljava/util/Set;", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		global::System.Collections.Generic.ICollection<string?>? A ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='a' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;)Z", "GetA_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		bool A (string? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='a' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;Z)Lcom/yandex/metrica/impl/ob/A8;", "GetA_Ljava_lang_String_ZHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		global::Com.Yandex.Metrica.Impl.OB.IA8? A (string? p0, bool p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='a' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;I)I", "GetA_Ljava_lang_String_IHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		int A (string? p0, int p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='a' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;Ljava/lang/String;)Lcom/yandex/metrica/impl/ob/A8;", "GetA_Ljava_lang_String_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		global::Com.Yandex.Metrica.Impl.OB.IA8? A (string? p0, string? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='a' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;J)J", "GetA_Ljava_lang_String_JHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		long A (string? p0, long p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='b' and count(parameter)=0]"
		[global::Android.Runtime.Register ("b", "()V", "GetBHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		void B ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='b' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("b", "(Ljava/lang/String;)Lcom/yandex/metrica/impl/ob/A8;", "GetB_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		global::Com.Yandex.Metrica.Impl.OB.IA8? B (string? p0);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='b' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("b", "(Ljava/lang/String;Z)Z", "GetB_Ljava_lang_String_ZHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		bool B (string? p0, bool p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='b' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("b", "(Ljava/lang/String;I)Lcom/yandex/metrica/impl/ob/A8;", "GetB_Ljava_lang_String_IHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		global::Com.Yandex.Metrica.Impl.OB.IA8? B (string? p0, int p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='b' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("b", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetB_Ljava_lang_String_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		string? B (string? p0, string? p1);

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='A8']/method[@name='b' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("b", "(Ljava/lang/String;J)Lcom/yandex/metrica/impl/ob/A8;", "GetB_Ljava_lang_String_JHandler:Com.Yandex.Metrica.Impl.OB.IA8Invoker, Appmetrica")]
		global::Com.Yandex.Metrica.Impl.OB.IA8? B (string? p0, long p1);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='C0']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/C0", "", "Com.Yandex.Metrica.Impl.OB.IC0Invoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"CANDIDATE","CHOSEN"})]
	public interface IC0 : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='C0']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()Ljava/util/List;", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IC0Invoker, Appmetrica")]
		global::System.Collections.IList? A ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='C0']/method[@name='b' and count(parameter)=0]"
		[global::Android.Runtime.Register ("b", "()Ljava/lang/Object;", "GetBHandler:Com.Yandex.Metrica.Impl.OB.IC0Invoker, Appmetrica")]
		global::Java.Lang.Object? B ();

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='E6']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/E6", "", "Com.Yandex.Metrica.Impl.OB.IE6Invoker")]
	public interface IE6 : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='E6']/method[@name='a' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("a", "(Landroid/os/Bundle;)V", "GetA_Landroid_os_Bundle_Handler:Com.Yandex.Metrica.Impl.OB.IE6Invoker, Appmetrica")]
		void A (global::Android.OS.Bundle? p0);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='F2']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/F2", "", "Com.Yandex.Metrica.Impl.OB.IF2Invoker")]
	public interface IF2 : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='F2']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()V", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IF2Invoker, Appmetrica")]
		void A ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='F2']/method[@name='b' and count(parameter)=0]"
		[global::Android.Runtime.Register ("b", "()V", "GetBHandler:Com.Yandex.Metrica.Impl.OB.IF2Invoker, Appmetrica")]
		void B ();

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='Fj']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Fj", "", "Com.Yandex.Metrica.Impl.OB.IFjInvoker")]
	public interface IFj : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='Fj']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()Ljava/lang/String;", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IFjInvoker, Appmetrica")]
		string? A ();

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='H6']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/H6", "", "Com.Yandex.Metrica.Impl.OB.IH6Invoker")]
	public interface IH6 : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='H6']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()V", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IH6Invoker, Appmetrica")]
		void A ();

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='H6']/method[@name='a' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("a", "(JZ)V", "GetA_JZHandler:Com.Yandex.Metrica.Impl.OB.IH6Invoker, Appmetrica")]
		void A (long p0, bool p1);

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='In']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/In", "", "Com.Yandex.Metrica.Impl.OB.IInInvoker")]
	public interface IIn : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='In']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()I", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IInInvoker, Appmetrica")]
		int A ();

	}

	// Metadata.xml XPath interface reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='L8']"
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/L8", "", "Com.Yandex.Metrica.Impl.OB.IL8Invoker")]
	public interface IL8 : global::Android.Runtime.IJavaObject
	{

		// Metadata.xml XPath method reference: path="/external-annotation-repository/package[@name='com.yandex.metrica.impl.ob']/interface[@name='L8']/method[@name='a' and count(parameter)=2 and parameter[1][@type='org.json.JSONObject'] and parameter[2][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("a", "(Lorg/json/JSONObject;Lorg/json/JSONObject;)Lorg/json/JSONObject;", "GetA_Lorg_json_JSONObject_Lorg_json_JSONObject_Handler:Com.Yandex.Metrica.Impl.OB.IL8Invoker, Appmetrica")]
		global::Org.Json.JSONObject? A (global::Org.Json.JSONObject? p0, global::Org.Json.JSONObject? p1);

	}
}
