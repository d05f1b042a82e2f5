// Stand-in for Android.App.Service and ServiceAttribute (Mono.Android): an Android service component
// and the attribute that declares it in the manifest.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Android.App
{
    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/app/Service", typeof(Service));

        protected Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Gives the process-wide Application.Context, or null when that context is not an
        /// Application, unlike Android, which returns the service's own application.
        /// </summary>
        public Application Application => Application.Context as Application;

        public abstract IBinder OnBind(Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }

        public string Name { get; set; }

        public string Process { get; set; }
    }
}
