using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    /// <summary>
    /// One page of the user's orders.
    /// </summary>
    public class OrdersDto
    {
        [JsonProperty("orders")] public List<OrderDto> Orders { get; set; }
    }
}
