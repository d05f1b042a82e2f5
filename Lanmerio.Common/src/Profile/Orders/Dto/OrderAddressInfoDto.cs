/*
 * Reads an order's delivery address: a full address line next to its separate parts, each a string
 * that may be null, plus optional coordinates.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    public class OrderAddressInfoDto
    {
        [JsonProperty("address")] public string Address { get; set; }
        [JsonProperty("region")] public string Region { get; set; }
        [JsonProperty("area")] public string Area { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("street")] public string Street { get; set; }
        [JsonProperty("house")] public string House { get; set; }
        [JsonProperty("block")] public string Block { get; set; }
        [JsonProperty("porch")] public string Porch { get; set; }
        [JsonProperty("floor")] public string Floor { get; set; }
        [JsonProperty("flat")] public string Flat { get; set; }
        /// <summary>
        /// The coordinates stay null when the reply lacks them, while DeliveryInfoModel holds them
        /// as plain doubles.
        /// </summary>
        [JsonProperty("geo_lat")] public double? GeoLat { get; set; }
        [JsonProperty("geo_lon")] public double? GeoLon { get; set; }
    }
}
