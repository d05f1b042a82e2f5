/*
 * Reads the store an order belongs to, with the pickup directions and photo links for collecting
 * it there.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class OrderShopDto
    {
        [JsonProperty("name")] public string Name { get; set; }

        [JsonProperty("address")] public string Address { get; set; }

        [JsonProperty("pickup_description")] public string PickupDescription { get; set; }

        /// <summary>
        /// No default list, so the photo list is null when the key is absent.
        /// </summary>
        [JsonProperty("pickup_photo_urls")] public List<string> PickupPhotoUrls { get; set; }

        /// <summary>
        /// True when the store collects the order itself.
        /// </summary>
        [JsonProperty("collect_order")] public bool CollectOrder { get; set; }
    }
}
