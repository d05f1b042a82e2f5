/*
 * Lifecycle hooks for starting, resuming and pausing the application.
 */
namespace Lanmerio.Common.Common
{
    public interface IApplicationStateManager
    {
        void Start();

        void OnResumed();

        void OnPaused();
    }
}
