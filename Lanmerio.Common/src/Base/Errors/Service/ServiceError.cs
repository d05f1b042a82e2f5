/*
 * Base of all service errors, holding an optional exception and message. ToString prints the full
 * type name followed by both values.
 */
using System;

namespace Lanmerio.Common.Base.Errors.Service
{
    public abstract class ServiceError : IServiceError
    {
        public Exception? Exception { get; set; }
        public string? Message { get; set; }

        public override string ToString()
        {
            return $"{this.GetType()} Message [{Message}] Exception [{Exception}]";
        }
    }
}
