namespace Lanmerio.Common.Base.Errors.Domain
{
    /// <summary>
    /// Mapped from an unsuccessful response with error code 102: the L80 token has expired.
    /// </summary>
    public class SessionExpiredError : DomainError
    {
    }
}
