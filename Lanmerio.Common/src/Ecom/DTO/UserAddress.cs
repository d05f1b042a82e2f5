/*
 * Mirrors the server's address JSON field for field and does not check or convert any value.
 */
using System;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// A saved delivery address as the shop server keeps it; coordinates are strings.
    /// </summary>
    public class UserAddress
    {
        [JsonProperty("address_string")] public string AddressString { get; set; }
        [JsonProperty("country_code")] public string CountryCode { get; set; }
        [JsonProperty("post_index")] public string PostIndex { get; set; }
        [JsonProperty("region")] public string Region { get; set; }
        /// <summary>
        /// RegionGuid and CityGuid are non-nullable Guid, so a JSON null or malformed value fails
        /// deserialization and a missing key gives Guid.Empty; AreaGuid is a plain string and
        /// accepts anything.
        /// </summary>
        [JsonProperty("region_guid")] public Guid RegionGuid { get; set; }
        [JsonProperty("area")] public string Area { get; set; }
        [JsonProperty("area_guid")] public string AreaGuid { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("city_guid")] public Guid CityGuid { get; set; }
        [JsonProperty("settlement_with_type")] public string SettlementWithType { get; set; }
        [JsonProperty("street")] public string Street { get; set; }
        [JsonProperty("house")] public string House { get; set; }
        [JsonProperty("block")] public string Block { get; set; }
        [JsonProperty("flat")] public string Flat { get; set; }
        [JsonProperty("floor")] public string Floor { get; set; }
        [JsonProperty("porch")] public string Porch { get; set; }
        [JsonProperty("intercom")] public string Intercom { get; set; }
        [JsonProperty("comment")] public string Comment { get; set; }
        /// <summary>
        /// Latitude and longitude arrive as text and must be parsed before they can be used as
        /// numbers.
        /// </summary>
        [JsonProperty("geo_lat")] public string GeoLat { get; set; }
        [JsonProperty("geo_lon")] public string GeoLon { get; set; }
        /// <summary>
        /// Reads as false when the key is missing.
        /// </summary>
        [JsonProperty("is_default")] public bool IsDefault { get; set; }
    }
}
