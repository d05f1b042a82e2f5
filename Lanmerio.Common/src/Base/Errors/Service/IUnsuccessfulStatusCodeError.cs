using System.Net;

namespace Lanmerio.Common.Base.Errors.Service
{
    public interface IUnsuccessfulStatusCodeError : IServiceError
    {
        HttpStatusCode StatusCode { get; }
    }

    /// <summary>
    /// Covariant, so an error whose body was read as a derived DTO also matches the base DTO type.
    /// </summary>
    public interface IUnsuccessfulStatusCodeError<out T> : IUnsuccessfulStatusCodeError
        where T : class
    {
        T? Content { get; }
    }
}
