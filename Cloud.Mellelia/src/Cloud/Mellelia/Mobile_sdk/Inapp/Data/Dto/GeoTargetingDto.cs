/*
 * A managed wrapper for a Java object that holds three string ids: a city, a region and a country.
 * The public constructor creates a new Java object. The internal constructor wraps one that
 * already exists. The getters, the `ComponentN` methods and `Copy` each make one nonvirtual JNI
 * call on that object. All no-argument string reads share `InvokeStringMethod`, which converts the
 * returned Java string into a managed string. Every method that passes strings makes Java copies
 * of them and frees those copies in a `finally` block, whether or not the call succeeds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Inapp.Data.Dto
{
    [Register("cloud/mellelia/mobile_sdk/inapp/data/dto/GeoTargetingDto", DoNotGenerateAcw = true)]
    public sealed class GeoTargetingDto : Java.Lang.Object
    {
        /// <summary>
        /// The constructor lookup uses this signature in both creation steps. It requires three
        /// string arguments, in the order city, region, country.
        /// </summary>
        private const string ConstructorSignature = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
        /// <summary>
        /// The signature of `copy`, which takes the same three strings and returns a new instance
        /// of this class.
        /// </summary>
        private const string CopySignature = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/inapp/data/dto/GeoTargetingDto;";

        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/inapp/data/dto/GeoTargetingDto", typeof(GeoTargetingDto));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java instance; `transfer` decides who owns the reference.
        /// </summary>
        internal GeoTargetingDto(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", ConstructorSignature, "")]
        public unsafe GeoTargetingDto(string cityId, string regionId, string countryId)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero `Handle` means a Java object is already attached to this wrapper, so no
            // second Java object is created.
            if (Handle != IntPtr.Zero)
            {
                return;
            }

            // The three Java strings are built in the same order as the signature's parameters. A
            // mix-up here would store the ids in the wrong fields without any error.
            IntPtr nativeCityId = JNIEnv.NewString(cityId);
            IntPtr nativeRegionId = JNIEnv.NewString(regionId);
            IntPtr nativeCountryId = JNIEnv.NewString(countryId);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeCityId);
                args[1] = new JniArgumentValue(nativeRegionId);
                args[2] = new JniArgumentValue(nativeCountryId);

                // `StartCreateInstance` and `FinishCreateInstance` together create the Java object
                // and run its constructor. The handle has to be set between the two calls so that
                // the second one acts on this wrapper's object.
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                // `TransferLocalRef` makes this wrapper the owner of the new object's reference.
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
            }
            finally
            {
                // The argument strings are freed even when construction throws, so no local
                // references are left behind.
                JNIEnv.DeleteLocalRef(nativeCityId);
                JNIEnv.DeleteLocalRef(nativeRegionId);
                JNIEnv.DeleteLocalRef(nativeCountryId);
            }
        }

        /// <summary>
        /// Each getter reads its value through `InvokeStringMethod`, which makes one JNI call per
        /// read, with no managed caching.
        /// </summary>
        public string CityId
        {
            [Register("getCityId", "()Ljava/lang/String;", "")]
            get { return InvokeStringMethod("getCityId.()Ljava/lang/String;"); }
        }

        public string CountryId
        {
            [Register("getCountryId", "()Ljava/lang/String;", "")]
            get { return InvokeStringMethod("getCountryId.()Ljava/lang/String;"); }
        }

        public string RegionId
        {
            [Register("getRegionId", "()Ljava/lang/String;", "")]
            get { return InvokeStringMethod("getRegionId.()Ljava/lang/String;"); }
        }

        /// <summary>
        /// `Component1` to `Component3` call the Java methods of those names. Which id each one
        /// returns is decided on the Java side.
        /// </summary>
        [Register("component1", "()Ljava/lang/String;", "")]
        public string Component1()
        {
            return InvokeStringMethod("component1.()Ljava/lang/String;");
        }

        [Register("component2", "()Ljava/lang/String;", "")]
        public string Component2()
        {
            return InvokeStringMethod("component2.()Ljava/lang/String;");
        }

        [Register("component3", "()Ljava/lang/String;", "")]
        public string Component3()
        {
            return InvokeStringMethod("component3.()Ljava/lang/String;");
        }

        /// <summary>
        /// Calls `copy` on this object and returns the result as a new wrapper. Like the
        /// constructor, it builds three Java strings and frees them afterwards.
        /// </summary>
        [Register("copy", CopySignature, "")]
        public unsafe GeoTargetingDto Copy(string cityId, string regionId, string countryId)
        {
            IntPtr nativeCityId = JNIEnv.NewString(cityId);
            IntPtr nativeRegionId = JNIEnv.NewString(regionId);
            IntPtr nativeCountryId = JNIEnv.NewString(countryId);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeCityId);
                args[1] = new JniArgumentValue(nativeRegionId);
                args[2] = new JniArgumentValue(nativeCountryId);

                // A nonvirtual call is enough here because the class is sealed and cannot be
                // overridden in managed code.
                JniObjectReference copy = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy." + CopySignature, this, args);
                // The returned local reference is handed to the new wrapper, which then owns it.
                return Java.Lang.Object.GetObject<GeoTargetingDto>(copy.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeCityId);
                JNIEnv.DeleteLocalRef(nativeRegionId);
                JNIEnv.DeleteLocalRef(nativeCountryId);
            }
        }

        /// <summary>
        /// Takes an encoded member of the form "name.signature", calls that no-argument Java
        /// method, and converts the returned string. Passing the reference with `TransferLocalRef`
        /// means the Java string is released once it has been copied.
        /// </summary>
        private unsafe string InvokeStringMethod(string encodedMember)
        {
            JniObjectReference value = _members.InstanceMethods.InvokeNonvirtualObjectMethod(encodedMember, this, null);
            return JNIEnv.GetString(value.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
