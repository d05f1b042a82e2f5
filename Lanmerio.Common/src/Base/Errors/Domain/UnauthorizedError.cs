namespace Lanmerio.Common.Base.Errors.Domain
{
    /// <summary>
    /// The request needs an authorized user.
    /// </summary>
    public class UnauthorizedError : DomainError
    {
    }
}
