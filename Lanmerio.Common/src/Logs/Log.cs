using System;

namespace Lanmerio.Common.Logs
{
    /// <summary>
    /// One row of the log file, in its column order: date (UTC), name, level, type, system,
    /// description.
    /// </summary>
    public class Log
    {
        public DateTime DateTime { get; set; }
        public string Name { get; set; }
        public LogLevel LogLevel { get; set; }
        public LogType LogType { get; set; }
        public SystemType SystemType { get; set; }
        public string Description { get; set; }
    }
}
