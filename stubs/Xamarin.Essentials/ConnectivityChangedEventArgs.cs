// Stand-in for Xamarin.Essentials.ConnectivityChangedEventArgs: what a connectivity change
// carries (the stand-in never raises one).
using System;

namespace Xamarin.Essentials
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
    }
}
