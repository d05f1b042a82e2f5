using Lanmerio.Common.Base;

namespace Lanmerio.Common.HardUpdate
{
    /// <summary>
    /// The screen asking the user to update the app; the server's message is shown when it gives
    /// one.
    /// </summary>
    public class HardUpdateViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;

        public HardUpdateViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        public string Title => "Обновите приложение";

        public string Message => string.IsNullOrWhiteSpace(_parameter?.Message)
            ? "Эта версия приложения устарела. Установите новую версию, чтобы продолжить."
            : _parameter.Message;

        public string ButtonTitle => "Обновить";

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
