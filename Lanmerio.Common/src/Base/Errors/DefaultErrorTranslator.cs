/*
 * Turns a domain error into a (title, message) pair for display. The title depends on the error's
 * runtime type, and the message is always UNKNOWN_MESSAGE.
 */
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Base.Errors
{
    public class DefaultErrorTranslator : IErrorTranslator
    {
        public const string UNKNOWN_TITLE = "Упс! Что-то пошло не так.";
        public const string NO_DATA_TITLE = "Не удалось загрузить данные.";
        public const string UNKNOWN_MESSAGE = "Небольшие технические проблемы,\nпопробуйте обновить экран.";

        public (string, string) Translate<T>(T error) where T : DomainError
        {
            // Timeouts and missing data share NO_DATA_TITLE. Connection errors get their own
            // title. Everything else gets UNKNOWN_TITLE, including a null error, which only the
            // discard arm matches.
            var title = error switch
            {
                ConnectionError _ => "Нет подключения.",
                TimeoutError _ => NO_DATA_TITLE,
                NoDataError _ => NO_DATA_TITLE,
                CancellationError _ => UNKNOWN_TITLE,
                DisableVpnError _ => UNKNOWN_TITLE,
                var _ => UNKNOWN_TITLE,
            };

            var message = error switch
            {
                var _ => UNKNOWN_MESSAGE
            };

            return (title, message);
        }
    }
}
