// Stand-in for Microsoft.AppCenter.Crashes (the package is not served here). Errors are not
// sent anywhere.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
        }
    }
}
