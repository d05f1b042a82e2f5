// Stand-in for Android.Runtime.JNINativeWrapper (Mono.Android): wraps a Java-to-managed callback
// delegate. No Java side calls in here, so the delegate is used as it is.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }
}
