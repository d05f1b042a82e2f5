/*
 * Exposes the read-only MirPayAvailable flag for the rest of the app.
 */
namespace Lanmerio.Common.Common
{
    public interface IAppAvailabilityService
    {
        bool MirPayAvailable { get; }
    }
}
