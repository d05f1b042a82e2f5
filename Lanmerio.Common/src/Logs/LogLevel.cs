namespace Lanmerio.Common.Logs
{
    /// <summary>
    /// The app's own level; LogService maps it to NLog's Info or Error.
    /// </summary>
    public enum LogLevel
    {
        Info,
        Error
    }
}
