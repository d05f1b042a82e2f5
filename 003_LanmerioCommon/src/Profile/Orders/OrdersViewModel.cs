using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Profile.Orders.Enums;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The orders list. Several orders ready in one store form a group card whose button says the
    /// shopper has come for them all.
    /// </summary>
    public class OrdersViewModel : ScreenViewModel
    {
        protected override string ScreenName => "Orders";

        public UICommand<OrderDetailsViewModel.Parameter> NavigateToOrderDetailsCommand { get; } = new UICommand<OrderDetailsViewModel.Parameter>();

        public UICommand<IssuingAreaViewModel.Parameter> OpenIssuingZonePopupCommand { get; } = new UICommand<IssuingAreaViewModel.Parameter>();

        public UICommand<OrderItemViewModel> OpenIsArrivedPopupCommand { get; } = new UICommand<OrderItemViewModel>();

        public void NavigateToDetails(OrderItemViewModel order) =>
            NavigateToOrderDetailsCommand.Trigger(new OrderDetailsViewModel.Parameter(order.OrderId));

        /// <summary>
        /// "Get the orders" on a group card: a car pickup among them asks about the car, otherwise
        /// the pickup point of the first order shows where the orders are handed out.
        /// </summary>
        public void OnGetOrderClick(List<OrderItemViewModel> orders)
        {
            if (orders == null || orders.Count == 0)
            {
                return;
            }

            var drive = orders.FirstOrDefault(o => o.DeliveryMethod == DeliveryMethod.Drive);
            if (drive != null)
            {
                OpenIsArrivedPopupCommand.Trigger(drive);
                return;
            }

            var first = orders[0];
            OpenIssuingZonePopupCommand.Trigger(new IssuingAreaViewModel.Parameter(
                first.OrderId, first.Order.PickupPointDescription, first.Order.PickupPointImageUrls));
        }
    }
}
