// Stand-in for Xamarin.Essentials.Connectivity (the served package only throws off a device):
// the stand-in's device is always online, so its connectivity never changes.
using System;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
            }
            remove
            {
            }
        }
    }
}
