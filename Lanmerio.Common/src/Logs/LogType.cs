/*
 * Categories a log record can carry; declaration order gives them the underlying values 0 to 2.
 */
namespace Lanmerio.Common.Logs
{
    public enum LogType
    {
        UserAction,
        ApiRequest,
        HighPriority
    }
}
