using System;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// A request failed after the device's connectivity changed while it was in flight.
    /// </summary>
    public class NetworkChangedException : Exception
    {
        public NetworkChangedException(Exception innerException)
            : base("Network changed during the request", innerException)
        {
        }
    }
}
