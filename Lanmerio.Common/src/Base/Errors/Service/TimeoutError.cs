namespace Lanmerio.Common.Base.Errors.Service
{
    /// <summary>
    /// The error returned when timeout had been reached for a specified operation
    /// </summary>
    public class TimeoutError : ServiceError
    {
    }
}
