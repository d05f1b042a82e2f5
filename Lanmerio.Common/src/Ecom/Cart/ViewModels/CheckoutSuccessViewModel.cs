/*
 * Fills the post-checkout screen. Start runs the base start, then reads each order id's details
 * from CheckoutService one at a time and adds a CheckoutItemViewModel for every read that
 * succeeds. The heading and hint texts come from the Parameter alone. The two click handlers only
 * trigger commands, so whoever subscribes to NavigateToHomeCommand and NavigateToOrders performs
 * the navigation. Each item is added to CloseDisposable, which ties its lifetime to the screen.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Cart.Enums;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    /// <summary>
    /// The screen after a placed order: a receipt row for each created order, read from the
    /// server, and the ways on (home, the order list).
    /// </summary>
    public class CheckoutSuccessViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly CheckoutService _checkoutService;

        public CheckoutSuccessViewModel(Parameter parameter, CheckoutService checkoutService)
        {
            _parameter = parameter;
            _checkoutService = checkoutService;
        }

        public ObservableRangeCollection<CheckoutItemViewModel> Items { get; } = new ObservableRangeCollection<CheckoutItemViewModel>();

        /// <summary>
        /// Two or more ids give the plural heading; null, empty or a single id gives the singular
        /// one.
        /// </summary>
        public string MessageText => _parameter.OrderIds?.Length > 1 ? "Заказы оформлены" : "Заказ оформлен";

        /// <summary>
        /// Only offline payment adds the pay-on-receipt sentence; every other payment type gets the
        /// tracking hint alone.
        /// </summary>
        public string HintText => _parameter.PaymentType == PaymentType.Offline
            ? "Оплатите заказ при получении. Следите за статусом в разделе «Мои заказы»"
            : "Следите за статусом заказа в разделе «Мои заказы»";

        public string ActionButtonText => "Продолжить покупки";

        public string TrackButtonText => "Отследить заказ";

        public UICommand NavigateToHomeCommand { get; } = new UICommand();

        public UICommand NavigateToOrders { get; } = new UICommand();

        /// <summary>
        /// Orders whose details cannot be read are left out of the receipt.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();
            // A null OrderIds is read as empty, so the receipt stays empty rather than throwing.
            foreach (var orderId in _parameter.OrderIds ?? new string[0])
            {
                // Awaiting each request before the next keeps the receipt rows in the order of
                // OrderIds, at the cost of one round trip per order.
                var details = await _checkoutService.OrderData(orderId);
                if (details.IsSuccess)
                {
                    Items.Add(new CheckoutItemViewModel(details.Value).AddTo(CloseDisposable));
                }
            }
        }

        public void OnContinueClick() => NavigateToHomeCommand.Trigger();

        public void OnTrackClick() => NavigateToOrders.Trigger();

        /// <summary>
        /// Immutable input of the screen; OrderIds may be null, and both Start and MessageText
        /// handle that.
        /// </summary>
        public class Parameter
        {
            public Parameter(CheckoutSuccessType type, string[] orderIds, PaymentType paymentType)
            {
                Type = type;
                OrderIds = orderIds;
                PaymentType = paymentType;
            }

            public CheckoutSuccessType Type { get; }

            public string[] OrderIds { get; }

            public PaymentType PaymentType { get; }
        }
    }
}
