using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// Popup showing where a self-pickup order is handed out, with the point's photos; "yes"
    /// says the shopper is at the point, so the order is brought to them.
    /// </summary>
    public class IssuingAreaViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;

        public IssuingAreaViewModel(Parameter parameter)
        {
            _parameter = parameter;
        }

        public string Title => "Вы в зоне выдачи?";

        public string Message => _parameter.Description ?? string.Empty;

        public IReadOnlyList<string> Images => _parameter.Images;

        public string YesButtonText => "Да, я на месте";

        public string CancelButtonText => "Нет";

        public UICommand BringItCommand { get; } = new UICommand();

        public UICommand CancelCommand { get; } = new UICommand();

        public Task OnYesButtonClicked()
        {
            BringItCommand.Trigger();
            return Task.CompletedTask;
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
