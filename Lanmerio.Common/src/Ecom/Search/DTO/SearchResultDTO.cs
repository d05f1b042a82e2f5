/*
 * JSON shape of a search result: products grouped by category, the available filters, the selected
 * filter values keyed by filter code, the sort, and a count.
 */
using System.Collections.Generic;
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Search.DTO
{
    public class SearchResultDTO
    {
        [JsonProperty("items")] public List<CategoryWithProductDto> Items { get; set; }
        [JsonProperty("filters")] public List<SearchResultFilterDTO> Filters { get; set; }
        /// <summary>
        /// The values are untyped objects, so each filter view model checks the runtime form of the
        /// value it restores.
        /// </summary>
        [JsonProperty("selectedFilters")] public Dictionary<string, object> SelectedFilters { get; set; }
        [JsonProperty("sort")] public string Sort { get; set; }
        [JsonProperty("count")] public int Count { get; set; }
    }
}
