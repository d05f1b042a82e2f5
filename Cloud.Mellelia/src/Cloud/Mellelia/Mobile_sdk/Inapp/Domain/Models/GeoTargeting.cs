/*
 * Wraps a Java object that holds three nullable strings, a city, region and country id, so managed
 * code can create it, read it and copy it through JNI. Every call goes through the shared static
 * `_members` table, which resolves Java methods by a "name.signature" id string. The constructor
 * builds the Java object. The getters, `Component1`–`Component3` and `Copy` then invoke Java
 * methods non-virtually on that object. String arguments are turned into temporary Java local
 * references that are deleted in `finally` blocks. Each Java string or object that comes back is
 * taken over with `TransferLocalRef`, so its local reference is released once it has been wrapped.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Inapp.Domain.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/inapp/domain/models/GeoTargeting", DoNotGenerateAcw=true)]
	public sealed class GeoTargeting : global::Java.Lang.Object {
		/// <summary>
		/// Exposes the Java class handle held by `_members` for other code in the same assembly
		/// that needs the raw `jclass`.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class uses `ThresholdClass` and `ThresholdType` to decide which Java class and
		/// managed type own the member lookups. Both come from `_members`, so they always agree
		/// with the calls below.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new Java object; `transfer` decides
		/// whether this wrapper takes ownership of that reference.
		/// </summary>
		internal GeoTargeting (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The one lookup table for the JNI class name. It is used by the handle properties, the
		/// constructor and every method call, so the class path here must match the Java class.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/inapp/domain/models/GeoTargeting", typeof (GeoTargeting));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/constructor[@name='GeoTargeting' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe GeoTargeting (string? cityId, string? regionId, string? countryId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the managed peer is bound to an existing Java
			// object and a second one must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// A null argument is passed to Java as a null reference (`IntPtr.Zero`) rather than as
			// a string.
			var native_cityId = cityId == null ? IntPtr.Zero : JNIEnv.NewString (cityId);
			var native_regionId = regionId == null ? IntPtr.Zero : JNIEnv.NewString (regionId);
			var native_countryId = countryId == null ? IntPtr.Zero : JNIEnv.NewString (countryId);
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_cityId);
				__args [1] = new JniArgumentValue (native_regionId);
				__args [2] = new JniArgumentValue (native_countryId);
				// Creation happens in two steps. This allocates the Java object for the runtime
				// type of `this`, and `FinishCreateInstance` runs the Java constructor with the
				// same signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The handle is set before `FinishCreateInstance`, so the Java object is already
				// linked to this peer when its constructor runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The temporary Java strings are needed only for the call. The Java object keeps
				// its own references, so these local references are freed even if creation throws.
				JNIEnv.DeleteLocalRef (native_cityId);
				JNIEnv.DeleteLocalRef (native_regionId);
				JNIEnv.DeleteLocalRef (native_countryId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/method[@name='getCityId' and count(parameter)=0]"
		public string? CityId {
			[Register ("getCityId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCityId.()Ljava/lang/String;";
				// The result is turned into a managed string, and its local reference is released.
				// A Java null comes back as null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/method[@name='getCountryId' and count(parameter)=0]"
		public string? CountryId {
			[Register ("getCountryId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCountryId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/method[@name='getRegionId' and count(parameter)=0]"
		public string? RegionId {
			[Register ("getRegionId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getRegionId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/String;", "")]
		public string? Component1 ()
		{
			const string __id = "component1.()Ljava/lang/String;";
			// Returns whatever the Java `component1` method returns; the code does not tie it to a
			// particular one of the three ids.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public string? Component2 ()
		{
			const string __id = "component2.()Ljava/lang/String;";
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Ljava/lang/String;", "")]
		public string? Component3 ()
		{
			const string __id = "component3.()Ljava/lang/String;";
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.inapp.domain.models']/class[@name='GeoTargeting']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/inapp/domain/models/GeoTargeting;", "")]
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Inapp.Domain.Models.GeoTargeting? Copy (string? cityId, string? regionId, string? countryId)
		{
			// `Copy` sends all three values as given; a null argument reaches Java as null.
			const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/inapp/domain/models/GeoTargeting;";
			var native_cityId = cityId == null ? IntPtr.Zero : JNIEnv.NewString (cityId);
			var native_regionId = regionId == null ? IntPtr.Zero : JNIEnv.NewString (regionId);
			var native_countryId = countryId == null ? IntPtr.Zero : JNIEnv.NewString (countryId);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_cityId);
				__args [1] = new JniArgumentValue (native_regionId);
				__args [2] = new JniArgumentValue (native_countryId);
				// Called non-virtually on this object with the three temporary strings as
				// arguments.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object in a managed `GeoTargeting` and takes over its
				// local reference. A null result gives null.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Inapp.Domain.Models.GeoTargeting> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after the result has been wrapped or an exception has been raised, so the
				// argument strings never outlive the call.
				JNIEnv.DeleteLocalRef (native_cityId);
				JNIEnv.DeleteLocalRef (native_regionId);
				JNIEnv.DeleteLocalRef (native_countryId);
			}
		}

	}
}
