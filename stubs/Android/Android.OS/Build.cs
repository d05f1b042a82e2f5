// Stand-in for Android.OS.Build, Build.VERSION and BuildVersionCodes (Mono.Android): the device the
// app runs on. The host stand-in is a phone on Android 13 (API 33).
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Build", DoNotGenerateAcw = true)]
    public class Build : Java.Lang.Object
    {
        public static string Manufacturer => "Stand-in";

        public static string Brand => "Stand-in";

        public static string Model => "Stand-in Phone";

        public static string Device => "standin";

        public static string Product => "standin";

        [Register("android/os/Build$VERSION", DoNotGenerateAcw = true)]
        public class VERSION : Java.Lang.Object
        {
            /// <summary>
            /// Fixed at API 33 in this stub, whereas on Android SdkInt reports the running device's
            /// API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            public static string Release => "13";
        }
    }

    public enum BuildVersionCodes
    {
        Base = 1,
        Kitkat = 19,
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33,
        UpsideDownCake = 34,
    }
}
