/*
 * Defines the contract for dialogs, alerts, snackbars and full-screen messages, along with the
 * button model and reusable button presets. The preset arrays carry only a title and a Positive or
 * Negative type, with no Action, so callers act on the button returned by the async methods.
 * Default interface methods fill in the title, buttons, cancellation token and dismissal flags. As
 * a result, implementers only supply the full ShowAlert overload.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AppConfigError;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.Vpn;

namespace Lanmerio.Common.Common
{
    /// <summary>
    /// Title and Type describe the button. Action is null in every preset except Settings.
    /// </summary>
    public class AlertButton
    {
        public string Title { get; set; }
        public Action Action { get; set; }
        public ActionType Type { get; set; }
    }

    /// <summary>
    /// Each preset is a single static instance shared by all callers, and AlertButton properties
    /// are settable. Changing an element of a preset therefore changes it everywhere that preset is
    /// used.
    /// </summary>
    public static class AlertButtons
    {
        public static readonly AlertButton[] Confirm =
        {
            new AlertButton
            {
                Title = "Ок",
                Type = ActionType.Positive
            }
        };

        public static readonly AlertButton[] Close =
        {
            new AlertButton
            {
                Title = "Закрыть",
                Type = ActionType.Positive
            }
        };

        public static readonly AlertButton[] YesNo =
        {
            new AlertButton
            {
                Title = "Да",
                Type = ActionType.Positive
            },
            new AlertButton
            {
                Title = "Нет",
                Type = ActionType.Negative
            }
        };
        
        /// <summary>
        /// A lone button rather than an array. Its Action opens the app's system settings page
        /// through Xamarin.Essentials.
        /// </summary>
        public static readonly AlertButton Settings =
            new AlertButton
            {
                Title = "Настройки",
                Type = ActionType.Positive,
                Action = Xamarin.Essentials.AppInfo.ShowSettingsUI
            };

        public static readonly AlertButton[] ConfirmDecline =
            {
                new AlertButton
                {
                    Title = "Подтвердить",
                    Type = ActionType.Positive
                },
                new AlertButton
                {
                    Title = "Отмена",
                    Type = ActionType.Negative
                }
            }
            ;
    }

    public interface IInfoMessageService
    {
        /// <summary>
        /// Resolves to the button the user pressed, or null when the dialog is dismissed.
        /// </summary>
        Task<AlertButton> ShowDialogAsync(string alertTitle, string alertMessage, params AlertButton[] buttons);

        /// <summary>
        /// Shows the message with an empty title and the single button from Confirm.
        /// </summary>
        void Alert(string message) => ShowAlert(string.Empty, message, AlertButtons.Confirm);

        void ShowAlert(string title, string message, AlertButton[] alertButtons, CancellationToken token, bool isCanceledOnTouchOutside, bool isCanceledOnBack);

        /// <summary>
        /// Forwards with no cancellation token and lets the alert be cancelled both by tapping
        /// outside it and by the back action.
        /// </summary>
        void ShowAlert(string title, string message, params AlertButton[] alertButtons)
            => ShowAlert(title, message, alertButtons, default, true, true);

        /// <summary>
        /// Resolves with the tapped button, or null when the alert is dismissed.
        /// </summary>
        Task<AlertButton> ShowAlertAsync(string title, string message, AlertButton[] alertButtons, CancellationToken token = default);

        Task<(AlertButton, string)> ShowTextFieldAlertAsync(string title, string message, AlertButton[] buttons, CancellationToken token = default);

        /// <summary>
        /// A seconds value of 0 keeps the platform's default duration.
        /// </summary>
        void ShowSnackbar(string message, SnackbarImage image = SnackbarImage.Succesful, int seconds = 0);

        void ShowNotImplementedMessage();

        /// <summary>
        /// With no arguments it shows the CommonError type and can be closed. When onNext is given,
        /// it is passed along to the implementation.
        /// </summary>
        void ShowCommonError(FullscreenErrorType errorType = FullscreenErrorType.CommonError, bool closeable = true, Action onNext = null);

        void ShowBlockedAccountError();

        void ShowSuccessfulLogin(SuccessfulLoginViewModel.Parameter parameter);

        void ShowSuccessfulSignUp(SuccessfulSignUpViewModel.Parameter parameter);

        void ShowMaintenanceScreen(MaintenanceViewModel.Parameter parameter);

        void ShowVpnScreen(VpnViewModel.Parameter parameter);

        void ShowHomePage();
    }
}
