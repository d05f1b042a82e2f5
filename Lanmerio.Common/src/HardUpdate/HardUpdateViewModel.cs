using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.HardUpdate
{
    /// <summary>
    /// The screen that asks the user to update the app when the server refuses this version; it
    /// cannot be put off. The error's message (technical) is kept in the parameter, not shown.
    /// </summary>
    public class HardUpdateViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;

        public HardUpdateViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        public string Title => "Обновите приложение";

        public string Message => "Эта версия приложения устарела. Установите новую версию, чтобы продолжить.";

        public string ButtonTitle => "Обновить";

        public UICommand OpenStoreCommand { get; } = new UICommand();

        protected override string ScreenName => "hard_update";

        public void OnUpdateClick() => OpenStoreCommand.Trigger();

        public class Parameter
        {
            public Parameter(string message)
            {
                Message = message;
            }

            public string Message { get; }
        }
    }
}
