// Stand-in for Android.Content.PM (Mono.Android): permission results, the manifest's activity
// settings (ScreenOrientation, LaunchMode, ConfigChanges), and the PackageManager of the host, which
// knows the app's own package and nothing else installed.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        Locked = 14,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 0x1,
        Mnc = 0x2,
        Locale = 0x4,
        Touchscreen = 0x8,
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Navigation = 0x40,
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000,
        LayoutDirection = 0x2000,
        FontScale = 0x40000000,
    }

    [Register("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string ProcessName { get; set; }

        public int Uid { get; set; }
    }

    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager()
        {
        }

        /// <summary>
        /// The launcher intent of the host's app; null for any other package (none is installed).
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var launcher = App.AndroidHost.LauncherActivity;
            if (packageName != App.AndroidHost.PackageName || launcher == null)
                return null;
            // Android also sets the new-task flag on the intent it returns; this stub sets none.
            var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            return intent.SetComponent(new ComponentName(packageName, Java.Lang.Class.FromType(launcher).Name));
        }

        public ApplicationInfo GetApplicationInfo(string packageName, int flags)
        {
            if (packageName != App.AndroidHost.PackageName)
                throw new NameNotFoundException(packageName);
            // The flags are ignored and the uid is a fixed number, unlike Android, which fills
            // fields by the flags and gives the installed uid.
            return new ApplicationInfo { PackageName = packageName, ProcessName = packageName, Uid = 10123 };
        }

        [Register("android/content/pm/PackageManager$NameNotFoundException", DoNotGenerateAcw = true)]
        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
