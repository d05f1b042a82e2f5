// Stand-in for Microsoft.AppCenter.Analytics (the package is not served here). Events are not
// sent anywhere.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}
