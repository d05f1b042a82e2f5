using System;

namespace Lanmerio.Common.Base.Errors.Service
{
    /// <summary>
    /// Error indicating the problem with the connection between a client and a service
    /// </summary>
    public class ConnectionError : ServiceError
    {
        /// <summary>
        /// Type is fixed at construction: certificate, network change, QratorError, no internet or
        /// host problem.
        /// </summary>
        public ConnectionError(ConnectionErrorType type)
        {
            Type = type;
        }

        public ConnectionErrorType Type { get; }
    }
}
