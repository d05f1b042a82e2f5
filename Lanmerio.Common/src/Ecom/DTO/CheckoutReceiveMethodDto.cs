using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// One receive method offered at checkout; MethodId is 1 delivery, 2 pickup, 3 car pickup, 4 express.
    /// </summary>
    public class CheckoutReceiveMethodDto
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("method_id")] public int MethodId { get; set; }
        [JsonProperty("delivery_info")] public CheckoutDatesDto DeliveryInfo { get; set; } = new CheckoutDatesDto();
        [JsonProperty("pickup_info")] public CheckoutDatesDto PickupInfo { get; set; } = new CheckoutDatesDto();
    }

    public class CheckoutDatesDto
    {
        [JsonProperty("dates")] public CheckoutDate[] Dates { get; set; } = Array.Empty<CheckoutDate>();
    }
}
