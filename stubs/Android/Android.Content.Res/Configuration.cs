// Stand-in for Android.Content.Res.Configuration (Mono.Android), the device configuration.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Content.Res
{
    /// <summary>
    /// No fields here, unlike Android's locale, orientation and screen settings.
    /// </summary>
    [Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
    public class Configuration : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/content/res/Configuration", typeof(Configuration));

        public Configuration()
        {
        }

        protected Configuration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
