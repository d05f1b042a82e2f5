/*
 * The JSON shape of one store as the store directory API returns it. StoreRepository maps it to
 * FullStoreModel for a store's details and to FullStoreListModel for search rows and the
 * external-id lookup. Each of those mappings uses only some of the fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    public class FullStoreDto
    {
        [JsonProperty("id")] public int Id { get; set; }
        /// <summary>
        /// Nullable, so a store that has no external id deserializes to null.
        /// </summary>
        [JsonProperty("external_id")] public int? ExternalId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("format")] public string StoreFormat { get; set; }
        [JsonProperty("address")] public string Address { get; set; }
        [JsonProperty("schedule")] public string Schedule { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("phone")] public string Phone { get; set; }
        [JsonProperty("public_transport")] public string PublicTransport { get; set; }
        [JsonProperty("lat")] public double Latitude { get; set; }
        [JsonProperty("lon")] public double Longitude { get; set; }
        /// <summary>
        /// In metres from the point the search was made at; null without one.
        /// </summary>
        [JsonProperty("distance")] public double? Distance { get; set; }
        /// <summary>
        /// May be absent from the reply; StoreRepository.ToModel then uses an empty list.
        /// </summary>
        [JsonProperty("services")] public List<FullStoreServiceDto> Services { get; set; }
    }
}
