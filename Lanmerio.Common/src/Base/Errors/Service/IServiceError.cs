/*
 * Failure details from a service call; both the exception and the message may be null.
 */
using System;

namespace Lanmerio.Common.Base.Errors.Service
{
    public interface IServiceError
    {
        Exception? Exception { get; }
        string? Message { get; }
    }
}
