namespace Lanmerio.Common.Common
{
    /// <summary>
    /// Told by IApplicationStateManager when the app starts, comes to the foreground or goes to
    /// the background.
    /// </summary>
    public interface IApplicationStateObserver
    {
        void Start();

        void OnResumed();

        void OnPaused();
    }
}
