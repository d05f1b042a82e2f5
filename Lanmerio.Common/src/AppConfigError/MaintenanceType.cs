namespace Lanmerio.Common.AppConfigError
{
    /// <summary>
    /// Warning shows a notice at most once a day; DelayedBlocking shows the maintenance screen once
    /// the user has been idle for 30 minutes, InstantBlocking at once.
    /// </summary>
    public enum MaintenanceType
    {
        Disabled,
        Warning,
        DelayedBlocking,
        InstantBlocking
    }
}
