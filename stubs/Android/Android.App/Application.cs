// Stand-in for Android.App.Application (Mono.Android): the app's process-wide object. The one made
// for the process becomes Application.Context, as Android makes it the application context.
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Android.App
{
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : Context
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/app/Application", typeof(Application));

        static Context context;

        public Application()
        {
            context = this;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static Context Context => context;

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
