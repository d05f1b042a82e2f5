namespace Lanmerio.Common.Pilot.Managers
{
    /// <summary>
    /// The platform's pilot-feature manager; the shared code calls nothing on it.
    /// </summary>
    public interface IPilotManager
    {
    }
}
