using System;
using System.Threading.Tasks;

namespace Lanmerio.Common.Common
{
    /// <summary>
    /// One dialog button; Action may stay null when the caller only needs the returned ActionType.
    /// </summary>
    public class AlertButton
    {
        public string Title { get; set; }
        public Action Action { get; set; }
        public ActionType Type { get; set; }
    }

    /// <summary>
    /// Shared preset buttons. The arrays and their AlertButton objects are static and mutable, so
    /// changing a property affects every later dialog that uses the preset.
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
        /// A single button rather than an array, meant to be combined with others; it opens the
        /// app's system settings page.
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
        /// Resolves to the ActionType of the button the user pressed.
        /// </summary>
        Task<ActionType> ShowDialogAsync(string title, string message, params AlertButton[] buttons);

        void Alert(string message);
    }
}
