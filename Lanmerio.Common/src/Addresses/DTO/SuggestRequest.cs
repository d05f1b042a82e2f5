/*
 * Request body for the address suggestion call: the typed query, a result cap sent as "count" that
 * defaults to 10, and optional region filters. Each filter is a LocationDto that holds one region
 * id as a string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Addresses.DTO
{
    public class SuggestRequest
    {
        public SuggestRequest(string query)
        {
            Query = query;
        }

        [JsonProperty("query")]
        public string Query { get; set; }

        [JsonProperty("count")]
        public int MaxSuggestions { get; set; } = 10;

        [JsonProperty("locations")]
        public List<LocationDto> Locations { get; set; }
    }

    public class LocationDto
    {
        public LocationDto(string regionFias)
        {
            RegionFias = regionFias;
        }

        [JsonProperty("region_fias_id")]
        public string RegionFias { get; set; }
    }
}
