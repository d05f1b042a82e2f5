/*
 * Turns an order's customer status into the Russian label shown on the order.
 */
using Lanmerio.Common.Profile.Orders.Enums;

namespace Lanmerio.Common.Profile.Orders.Extensions
{
    /// <summary>
    /// Any status not listed in the switch gets an empty label, so nothing is shown for it.
    /// </summary>
    public static class CustomerStatusExtensions
    {
        /// <summary>
        /// The status label shown on an order.
        /// </summary>
        public static string ConvertToString(this CustomerStatus status) => status switch
        {
            CustomerStatus.New => "Новый",
            CustomerStatus.InProgress => "Собирается",
            CustomerStatus.Ready => "Готов к выдаче",
            CustomerStatus.Delivered => "Доставлен",
            CustomerStatus.Completed => "Выполнен",
            CustomerStatus.Canceled => "Отменён",
            _ => string.Empty
        };
    }
}
