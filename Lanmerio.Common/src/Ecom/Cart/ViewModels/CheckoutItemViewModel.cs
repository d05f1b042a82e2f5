/*
 * Wraps one OrderDetailsDto as a display row for a checkout list, turning its order, shop, first
 * payment and first delivery into strings and flags. Every property reads the wrapped DTO again on
 * each access, so nothing is cached and later changes to the DTO show up on the next read. The
 * delivery text and the ReceivingMethod value both come from the MethodId of the first delivery,
 * mapped by the same ids 1 to 4.
 */
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.DTO;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public class CheckoutItemViewModel : BaseItemViewModel
    {
        private readonly OrderDetailsDto _orderDetails;

        public CheckoutItemViewModel(OrderDetailsDto orderDetails)
        {
            _orderDetails = orderDetails;
        }

        /// <summary>
        /// Order must be non-null here, because unlike Shop and Payments it is read without a null
        /// guard.
        /// </summary>
        public string Name => $"Заказ №{_orderDetails.Order.Number}";
        public string ShopName => _orderDetails.Shop?.NameLanmerio;
        /// <summary>
        /// This uses only the first payment. With no payment or no Sum it is empty; like Status,
        /// it guards the same list with ?. operators.
        /// </summary>
        public string Price => _orderDetails.Payments?.FirstOrDefault()?.Sum is { } sum ? string.Format("{0:C2}", sum.Value) : string.Empty;
        public string DeliveryTypeAndTime => GetDeliveryTypeAndTime();
        public bool IsPayed => _orderDetails.Order.IsPayed;
        
        /// <summary>
        /// A paid order always wins, so the payment-method check only matters for unpaid orders. A
        /// paid order with a null SuccessPaymentStatus falls back to the fixed paid text.
        /// </summary>
        public string Status
        {
            get
            {
                if (IsPayed)
                {
                    return _orderDetails.Order.SuccessPaymentStatus ?? "Оплачен";
                }

                // A missing Payments list or an empty one gives a null method, which is not 2, so
                // such orders show as awaiting payment.
                if (_orderDetails.Payments?.FirstOrDefault()?.PaymentMethod == 2) // 2 - Оплата офлайн, "оплата при получении"
                {
                    return "Оплата при получении";
                }
                else
                {
                    return "Ожидает оплаты";
                }
            }
        }

        /// <summary>
        /// Deliveries itself must be non-null, since FirstOrDefault is called on it without ?. An
        /// empty list gives a null MethodId, which falls to RegionDefault. For example, MethodId 3
        /// maps to CarPickup and MethodId 7 maps to RegionDefault.
        /// </summary>
        public ReceivingMethod ReceivingMethod =>
            _orderDetails.Deliveries.FirstOrDefault()?.MethodId switch
            {
                1 => ReceivingMethod.Delivery,
                2 => ReceivingMethod.Pickup,
                3 => ReceivingMethod.CarPickup,
                4 => ReceivingMethod.ExpressDelivery,
                _ => ReceivingMethod.RegionDefault
            };

        /// <summary>
        /// The prefix for each id matches the ReceivingMethod mapping above. "dd MMMM" prints a
        /// two-digit day and the full month name in the current culture.
        /// </summary>
        private string GetDeliveryTypeAndTime()
        {
            // Like ReceivingMethod, this falls back when Deliveries is empty. It throws for ids
            // 1–4 when DeliveryAt is null.
            return _orderDetails.Deliveries.FirstOrDefault()?.MethodId switch
            {
                1 => $"Доставка {_orderDetails.Deliveries.FirstOrDefault().DeliveryAt.Value:dd MMMM}",
                2 => $"Самовывоз {_orderDetails.Deliveries.FirstOrDefault().DeliveryAt.Value:dd MMMM}",
                3 => $"Авто {_orderDetails.Deliveries.FirstOrDefault().DeliveryAt.Value:dd MMMM}",
                4 => $"Экспресс {_orderDetails.Deliveries.FirstOrDefault().DeliveryAt.Value:dd MMMM}",
                _ => string.Empty
            };
        }
    }
}
