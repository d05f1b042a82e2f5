/*
 * Wraps the single order reply, which holds the order under the key order.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class OrderApiDto
    {
        [JsonProperty("order")] public OrderDto Order { get; set; }
    }
}
