/*
 * Reads one payment of an order, keeping only its method.
 */
using Lanmerio.Common.Profile.Orders.Enums;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class OrderPaymentDto
    {
        /// <summary>
        /// No converter attribute, so Newtonsoft's default enum reading applies.
        /// </summary>
        [JsonProperty("payment_method")] public PaymentMethod PaymentMethod { get; set; }
    }
}
