/*
 * JSON shapes of the filters that come with a search result. A filter has a name, code, type, sort
 * value, optional minimum and maximum, an optional disabled flag and a list of items; each item
 * has its own name, code, disabled flag and counter. Name and code start as empty strings, so a
 * missing key leaves them empty instead of null.
 */
using System.Collections.Generic;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Search.Models;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Search.DTO
{
    public class SearchResultFilterDTO
    {
        [JsonProperty("name")] public string Name { get; set; } = string.Empty;
        [JsonProperty("code")] public string Code { get; set; } = string.Empty;

        /// <summary>
        /// The type is read through EnumMemberJsonConverter for SearchFilterType.
        /// </summary>
        [JsonProperty("type")]
        [JsonConverter(typeof(EnumMemberJsonConverter<SearchFilterType>))]
        public SearchFilterType Type { get; set; }

        [JsonProperty("sort")] public int Sort { get; set; }
        [JsonProperty("min")] public int? Min { get; set; }
        [JsonProperty("max")] public int? Max { get; set; }
        [JsonProperty("disabled")] public bool? Disabled { get; set; }
        [JsonProperty("items")] public List<SearchResultFilterItemDTO> Items { get; set; }
    }

    public class SearchResultFilterItemDTO
    {
        [JsonProperty("name")] public string Name { get; set; } = string.Empty;
        [JsonProperty("code")] public string Code { get; set; } = string.Empty;
        [JsonProperty("disabled")] public bool Disabled { get; set; }
        [JsonProperty("counter")] public int Counter { get; set; }
    }
}
