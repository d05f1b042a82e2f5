/*
 * Sends a message as an AppCenter event that carries the exception text alongside any properties
 * the caller gives.
 */
using System;
using System.Collections.Generic;

namespace Lanmerio.Common.Analytics.AppCenter
{
    /// <summary>
    /// Reports handled exceptions that developers want to see, as AppCenter events.
    /// </summary>
    public static class DevAnalytics
    {
        public static void Report(string message, Exception exception, IDictionary<string, string> properties = null)
        {
            // Copies the caller's dictionary so that adding the exception key never changes it; an
            // existing "exception" entry is overwritten, and a null exception gives an empty
            // value.
            var eventProperties = properties == null
                ? new Dictionary<string, string>()
                : new Dictionary<string, string>(properties);
            eventProperties["exception"] = exception?.ToString() ?? string.Empty;

            global::Microsoft.AppCenter.Analytics.Analytics.TrackEvent(message, eventProperties);
        }
    }
}
