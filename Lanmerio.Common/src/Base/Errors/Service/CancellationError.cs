/*
 * Service-layer error for a cancelled task; it maps to the domain CancellationError.
 */
namespace Lanmerio.Common.Base.Errors.Service
{
    public class CancellationError : ServiceError
    {
    }
}
