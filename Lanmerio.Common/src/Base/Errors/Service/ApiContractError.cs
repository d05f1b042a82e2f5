namespace Lanmerio.Common.Base.Errors.Service
{
    /// <summary>
    /// Error, indicating that something encountered with properties / return type / structure / etc
    /// </summary>
    internal class ApiContractError : ServiceError
    {
    }
}
