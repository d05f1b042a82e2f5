using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Profile.Orders.Services;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// Popup showing where a self-pickup order is handed out, with the point's photos; "yes"
    /// says the shopper is at the point, so the order is brought to them.
    /// </summary>
    public class IssuingAreaViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly IOrdersService _ordersService;
        private readonly IInfoMessageService _infoMessageService;
        private readonly DefaultErrorTranslator _errorTranslator;

        public IssuingAreaViewModel(Parameter parameter, IOrdersService ordersService, IInfoMessageService infoMessageService,
            DefaultErrorTranslator errorTranslator)
        {
            _parameter = parameter;
            _ordersService = ordersService;
            _infoMessageService = infoMessageService;
            _errorTranslator = errorTranslator;
        }

        public string Title => "Вы в зоне выдачи?";

        public string Message => _parameter.Description ?? string.Empty;

        public IReadOnlyList<string> Images => _parameter.Images;

        public string YesButtonText => "Да, я на месте";

        public string CancelButtonText => "Нет";

        public UICommand BringItCommand { get; } = new UICommand();

        public UICommand CancelCommand { get; } = new UICommand();

        /// <summary>
        /// Tells the shop the shopper is at the point; once it has taken it, the order is brought.
        /// </summary>
        public async Task OnYesButtonClicked()
        {
            var result = await _ordersService.ReportArrivalAsync(_parameter.OrderId, null);
            if (result.IsFailure)
            {
                _infoMessageService.ShowSnackbar(_errorTranslator.Translate(result.Error).Item1, SnackbarImage.Error);
                return;
            }

            BringItCommand.Trigger();
        }

        public void OnCancelButtonClicked() => CancelCommand.Trigger();

        public class Parameter
        {
            public Parameter(int orderId, string description, IReadOnlyList<string> images)
            {
                OrderId = orderId;
                Description = description;
                Images = images ?? new List<string>();
            }

            public int OrderId { get; }

            public string Description { get; }

            public IReadOnlyList<string> Images { get; }
        }
    }
}
