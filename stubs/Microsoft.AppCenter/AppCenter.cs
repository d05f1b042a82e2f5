// Stand-in for Microsoft.AppCenter's AppCenter class (the package is not served here). The
// service is not reachable from here, so starting it does nothing.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <param name="appSecret">The application's secret for the service.</param>
        /// <param name="services">The service types to start, e.g. typeof(Analytics).</param>
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}
