using System.Globalization;

namespace Lanmerio.Common.Logs
{
    /// <summary>
    /// One row of the log list: when, what, which kind, and the details.
    /// </summary>
    public class LogItemViewModel
    {
        private readonly Log _log;

        public LogItemViewModel(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// Local time, to the second.
        /// </summary>
        public string LogTime => _log.DateTime.ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);

        public string Name => _log.Name;

        public string LogType => _log.LogType.ToString();

        public string Description => _log.Description;

        public bool IsDescriptionVisible => !string.IsNullOrWhiteSpace(_log.Description);

        public bool IsErrorEntry => _log.LogLevel == LogLevel.Error;
    }
}
