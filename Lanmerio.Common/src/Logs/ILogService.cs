using System.Collections.Generic;
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Logs
{
    public interface ILogService
    {
        void LogInfo(string name, string description, LogType logType, SystemType systemType = SystemType.MobileApp);

        void LogError(string name, string description, LogType logType, SystemType systemType = SystemType.MobileApp);

        void Log(string name, string description, LogLevel logLevel, LogType logType, SystemType systemType = SystemType.MobileApp);

        /// <summary>
        /// Every kept record, newest first.
        /// </summary>
        Task<List<Log>> ReadLogAsyncBackwards();

        /// <summary>
        /// Writes the log as a spreadsheet and opens the system share sheet for it.
        /// </summary>
        Task<Result<Unit, DomainError>> ExportLogs();

        /// <summary>
        /// Uploads the log spreadsheet as a feedback message from the current user.
        /// </summary>
        Task<Result<Unit, DomainError>> SendLogs();
    }
}
