using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.PersonalCabinet.Errors
{
    /// <summary>
    /// Shows the account screens' messages for errors that mean the same on every screen; the
    /// screen handles the rest itself.
    /// </summary>
    public class DefaultPersonalCabinetErrorHandler
    {
        private const string CommonErrorText = "Произошла ошибка. Пожалуйста, повторите попытку позже.";

        private readonly IInfoMessageService _infoMessageService;

        public DefaultPersonalCabinetErrorHandler(IInfoMessageService infoMessageService)
        {
            _infoMessageService = infoMessageService;
        }

        /// <summary>
        /// True when the error was shown here.
        /// </summary>
        public bool TryHandleError(DomainError error)
        {
            switch (error)
            {
                case ConnectionError _:
                    _infoMessageService.ShowSnackbar("Нет соединения с интернетом", SnackbarImage.Error);
                    return true;
                case TimeoutError _:
                case DisableVpnError _:
                    _infoMessageService.ShowSnackbar(CommonErrorText, SnackbarImage.Error);
                    return true;
                case SessionExpiredError _:
                    _infoMessageService.ShowSnackbar("Сессия завершена", SnackbarImage.Error);
                    return true;
                case BlockedAccountError _:
                    _infoMessageService.ShowBlockedAccountError();
                    return true;
                case TemporarilyBlockedAccountError _ when !string.IsNullOrEmpty(error.Message):
                    _infoMessageService.ShowSnackbar(error.Message, SnackbarImage.Error);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Like TryHandleError, with the common message for any other error. Always true.
        /// </summary>
        public bool HandleError(DomainError error)
        {
            if (!TryHandleError(error))
            {
                _infoMessageService.ShowSnackbar(CommonErrorText, SnackbarImage.Error);
            }

            return true;
        }
    }
}
