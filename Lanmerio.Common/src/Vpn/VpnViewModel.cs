using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.Vpn
{
    /// <summary>
    /// The screen asking the user to turn off the VPN, shown when the server could not be reached
    /// through it.
    /// </summary>
    public class VpnViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;

        public VpnViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        public string Title => "Отключите VPN";

        public string Message => string.IsNullOrWhiteSpace(_parameter?.Message)
            ? "Приложение не может связаться с сервером. Пожалуйста, отключите VPN и попробуйте ещё раз"
            : _parameter.Message;

        public string ButtonText => "Понятно";

        public UICommand CloseCommand { get; } = new UICommand();

        public class Parameter
        {
            public Parameter(string message = null)
            {
                Message = message;
            }

            public string Message { get; }
        }
    }
}
