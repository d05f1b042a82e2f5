/*
 * The JSON shape of one service a store offers, which StoreServiceRepository.ToModel copies one to
 * one.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    public class FullStoreServiceDto
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("icon")] public string Icon { get; set; }
    }
}
