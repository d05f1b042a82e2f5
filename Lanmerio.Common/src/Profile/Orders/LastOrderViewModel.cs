/*
 * Wraps an OrderListModel for the home screen card. It builds the header view model, maps the
 * delivery method to a receiving method, and works out the arrival button's text and visibility.
 */
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The single active order shown as a card on the home screen. A ready self-pickup or car
    /// pickup order offers the "I am here" button.
    /// </summary>
    public class LastOrderViewModel
    {
        public LastOrderViewModel(OrderListModel order)
        {
            Order = order;
            HeaderViewModel = new LastOrderHeaderViewModel(order);
            // BySelf, Drive and ExpressDelivery each map to their own receiving method; every
            // other delivery method is shown as plain Delivery.
            ReceivingMethod = order.DeliveryMethod switch
            {
                DeliveryMethod.BySelf => ReceivingMethod.Pickup,
                DeliveryMethod.Drive => ReceivingMethod.CarPickup,
                DeliveryMethod.ExpressDelivery => ReceivingMethod.ExpressDelivery,
                _ => ReceivingMethod.Delivery
            };
        }

        public OrderListModel Order { get; }

        public LastOrderHeaderViewModel HeaderViewModel { get; }

        public ReceivingMethod ReceivingMethod { get; }

        public string StoreName => Order.StoreName;

        /// <summary>
        /// Drive orders get the parking wording and all other orders get the generic one.
        /// </summary>
        public string ReadyToReceiveDriveText => Order.DeliveryMethod == DeliveryMethod.Drive ? "Я на парковке" : "Я на месте";

        /// <summary>
        /// Example: a Ready Drive order shows the button; the same order while InProgress, or a
        /// Ready courier delivery, does not.
        /// </summary>
        public bool IsReadyToReceiveButtonVisible =>
            Order.Status == CustomerStatus.Ready &&
            (Order.DeliveryMethod == DeliveryMethod.BySelf || Order.DeliveryMethod == DeliveryMethod.Drive);

        /// <summary>
        /// The command carries no parameter.
        /// </summary>
        public UICommand OpenIsArrivedDialogCommand { get; } = new UICommand();
    }
}
