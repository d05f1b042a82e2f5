using System.Globalization;
using Lanmerio.Common.Profile.Orders.Models;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The header of the home screen's order card: number, total, when it is received, and a
    /// label when the store changed the order (null hides it).
    /// </summary>
    public class LastOrderHeaderViewModel
    {
        private static readonly CultureInfo Russian = new CultureInfo("ru-RU");

        public LastOrderHeaderViewModel(OrderListModel order)
        {
            NumberText = $"Заказ №{order.Number}";
            PriceText = (order.Price + order.DeliveryPrice).ToString("#,0.00", Russian) + " ₽";
            DeliveryTimeText = $"{order.DeliveryDate.ToString("d MMMM", Russian)} {order.DeliveryTime}".Trim();
            IsChangedLabelText = order.Products.Exists(p => p.DestItemId.HasValue || p.Qty != p.QtyInit) ? "Заказ изменён" : null;
        }

        public string NumberText { get; }

        public string PriceText { get; }

        public string DeliveryTimeText { get; }

        public string IsChangedLabelText { get; }
    }
}
