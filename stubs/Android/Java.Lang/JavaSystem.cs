// Stand-in for Java.Lang.JavaSystem and Runtime (Mono.Android): the process calls the app makes.
// Exiting ends the app on the host stand-in (its activities are destroyed), not the .NET process.
using System;
using Android.App;
using Android.Runtime;

namespace Java.Lang
{
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public static void Exit(int status)
        {
            AndroidHost.KillProcess(status);
        }
    }

    [Register("java/lang/Runtime", DoNotGenerateAcw = true)]
    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();

        Runtime()
        {
        }

        public static Runtime GetRuntime() => runtime;

        public void Exit(int status)
        {
            AndroidHost.KillProcess(status);
        }
    }
}
