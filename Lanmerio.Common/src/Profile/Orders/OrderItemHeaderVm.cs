using System.Globalization;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The header of an order row: number, status, creation time, and a label when the store
    /// changed the order (null hides it).
    /// </summary>
    public class OrderItemHeaderVm
    {
        public OrderItemHeaderVm(OrderListModel order)
        {
            NumberText = $"Заказ №{order.Number}";
            Status = order.Status;
            CreatedAtString = order.CreatedAt.ToString("d MMMM, HH:mm", new CultureInfo("ru-RU"));
            IsChangedLabelText = order.Products.Exists(p => p.DestItemId.HasValue || p.Qty != p.QtyInit) ? "Заказ изменён" : null;
        }

        public string NumberText { get; }

        public CustomerStatus Status { get; }

        public string CreatedAtString { get; }

        public string IsChangedLabelText { get; }
    }
}
