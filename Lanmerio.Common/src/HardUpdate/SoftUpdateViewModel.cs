using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.HardUpdate
{
    /// <summary>
    /// The popup offering a newer version of the app, which the user may also put off: "update"
    /// opens the app's store page, "later" closes the popup.
    /// </summary>
    public class SoftUpdateViewModel : ScreenViewModel
    {
        public string Title => "Доступна новая версия";

        public string Message => "Обновите приложение, чтобы пользоваться новыми возможностями.";

        public string UpdateButtonTitle => "Обновить";

        public string LaterButtonTitle => "Позже";

        public UICommand OpenStoreCommand { get; } = new UICommand();

        public UICommand CloseCommand { get; } = new UICommand();

        protected override string ScreenName => "soft_update";

        public void OnUpdateClick()
        {
            OpenStoreCommand.Trigger();
            CloseCommand.Trigger();
        }

        public void OnLaterClick() => CloseCommand.Trigger();
    }
}
