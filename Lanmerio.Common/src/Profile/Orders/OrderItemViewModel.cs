/*
 * Turns one list-level order into display text: the header, product thumbnails from the supplied
 * factory, item count, price and receiving date. All dates and prices use a fixed Russian culture,
 * so the text does not follow the device language.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// One order in the orders list: its header, totals, receiving time and product pictures.
    /// </summary>
    public class OrderItemViewModel
    {
        private static readonly CultureInfo Russian = new CultureInfo("ru-RU");

        public OrderItemViewModel(OrderListModel order, Func<ProductModel, OrderItemProductItemViewModel> newProduct)
        {
            Order = order;
            HeaderViewModel = new OrderItemHeaderVm(order);
            // order.Products must not be null; each product becomes a thumbnail through the
            // factory.
            Products = new ObservableCollection<OrderItemProductItemViewModel>(order.Products.Select(newProduct));
        }

        public OrderListModel Order { get; }

        public int OrderId => Order.Id;

        public CustomerStatus Status => Order.Status;

        public DeliveryMethod DeliveryMethod => Order.DeliveryMethod;

        public OrderItemHeaderVm HeaderViewModel { get; }

        public ObservableCollection<OrderItemProductItemViewModel> Products { get; }

        public string StoreName => Order.StoreName;

        /// <summary>
        /// Whether the date header row shows above this order; the list sets it on the first order
        /// of each day.
        /// </summary>
        public bool IsShowHeader { get; set; }

        /// <summary>
        /// Compares against the local date today; other days show the day, month name and year.
        /// </summary>
        public string DateHeader => Order.CreatedAt.Date == DateTime.Today
            ? "Сегодня"
            : Order.CreatedAt.ToString("d MMMM yyyy", Russian);

        public string CountOfProductsText =>
            $"{Order.Qty} {GrammarHelper.DeclineNoun(Order.Qty, "товар", "товара", "товаров")}";

        /// <summary>
        /// For example, 1234.5 gives "1 234,50 ₽", using the culture's group and decimal
        /// separators.
        /// </summary>
        public string PriceText => Order.Price.ToString("#,0.00", Russian) + " ₽";

        public string BySelfDateTimeText => $"{Order.DeliveryDate.ToString("d MMMM", Russian)} {Order.DeliveryTime}".Trim();

        /// <summary>
        /// Car pickup is labelled as self-pickup too; every other method is labelled as delivery.
        /// </summary>
        public string DetailLabel => DeliveryMethod == DeliveryMethod.BySelf || DeliveryMethod == DeliveryMethod.Drive
            ? $"Самовывоз {BySelfDateTimeText}"
            : $"Доставка {BySelfDateTimeText}";
    }
}
