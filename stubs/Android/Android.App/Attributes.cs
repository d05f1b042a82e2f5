// Stand-in for Android.App's manifest attributes (Mono.Android): ActivityAttribute,
// ApplicationAttribute and IntentFilterAttribute, which declare the app's components. The host
// stand-in reads them to find the launcher, an activity's launch mode and title, and the receivers
// and activities an intent's action reaches.
using System;
using Android.Content.PM;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }

        public bool Exported { get; set; }

        public string Icon { get; set; }

        public string Label { get; set; }

        public LaunchMode LaunchMode { get; set; }

        public bool MainLauncher { get; set; }

        public string Name { get; set; }

        public bool NoHistory { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public string Theme { get; set; }

        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool AllowBackup { get; set; }

        public bool HardwareAccelerated { get; set; }

        public string Icon { get; set; }

        public string Label { get; set; }

        public bool LargeHeap { get; set; }

        public string Name { get; set; }

        public string NetworkSecurityConfig { get; set; }

        public string RoundIcon { get; set; }

        public bool SupportsRtl { get; set; }

        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public bool AutoVerify { get; set; }

        public string[] Categories { get; set; }

        public string DataHost { get; set; }

        public string[] DataHosts { get; set; }

        public string DataScheme { get; set; }

        public string[] DataSchemes { get; set; }

        public string DataPathPrefix { get; set; }

        public int Priority { get; set; }
    }
}
