/*
 * The receive part of checkout state, mapped to snake_case JSON keys by Newtonsoft.Json; the same
 * type is read back as the receive of an unpaid existing order.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// How the order is received: delivery fields for delivery, pickup fields for pickup.
    /// Dates are "yyyy-MM-dd" strings and times are slot ids.
    /// </summary>
    public class CheckoutReceive
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("method_id")] public int MethodId { get; set; }
        [JsonProperty("delivery_address")] public UserAddress DeliveryAddress { get; set; }
        [JsonProperty("delivery_date")] public string DeliveryDate { get; set; }
        [JsonProperty("delivery_time")] public string DeliveryDateTime { get; set; }
        [JsonProperty("delivery_to_door")] public bool DeliveryToDoor { get; set; }
        [JsonProperty("pickup_comment")] public string PickupComment { get; set; }
        [JsonProperty("pickup_date")] public string PickupDate { get; set; }
        [JsonProperty("pickup_time")] public string PickupDateTime { get; set; }
        [JsonProperty("replacement_method_id")] public int? ReplacementMethodId { get; set; }
        /// <summary>
        /// Ignore on this property and on Promocode leaves the key out when the value is null,
        /// whatever the serializer settings, so an unset value sends no key rather than an explicit
        /// null.
        /// </summary>
        [JsonProperty("used_points", NullValueHandling = NullValueHandling.Ignore)] public int? UsedPoints { get; set; }
        [JsonProperty("promocode", NullValueHandling = NullValueHandling.Ignore)] public string Promocode { get; set; }
    }
}
