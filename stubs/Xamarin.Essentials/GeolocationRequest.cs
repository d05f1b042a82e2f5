// Stand-in for Xamarin.Essentials.GeolocationRequest: how precise a fix is wanted and how long to
// wait for it.
using System;

namespace Xamarin.Essentials
{
    public class GeolocationRequest
    {
        public GeolocationAccuracy DesiredAccuracy { get; set; }

        public TimeSpan Timeout { get; set; }
    }
}
