using System;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// An order on the home screen; a self-pickup order that is ready lets the user say they have
    /// arrived.
    /// </summary>
    public class HomeOrderItemViewModel : OrderItemViewModel
    {
        public HomeOrderItemViewModel(OrderListModel order, Func<ProductModel, OrderItemProductItemViewModel> newProduct)
            : base(order, newProduct)
        {
        }

        public bool CanReportArrival =>
            Status == CustomerStatus.Ready && (DeliveryMethod == DeliveryMethod.BySelf || DeliveryMethod == DeliveryMethod.Drive);
    }
}
