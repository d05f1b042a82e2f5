// Stand-in for Android.Net.Wifi.WifiManager and WifiInfo (Mono.Android): the device's Wi-Fi, which
// the host stand-in doesn't have (it is off, so callers use the network interfaces).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Net.Wifi
{
    [Register("android/net/wifi/WifiManager", DoNotGenerateAcw = true)]
    public class WifiManager : Java.Lang.Object
    {
        protected WifiManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static WifiManager FromContext(Context context) => context.GetSystemService(Context.WifiService) as WifiManager;

        public bool IsWifiEnabled => false;

        public WifiInfo ConnectionInfo => null;
    }

    [Register("android/net/wifi/WifiInfo", DoNotGenerateAcw = true)]
    public class WifiInfo : Java.Lang.Object
    {
        public int IpAddress { get; set; }
    }
}
