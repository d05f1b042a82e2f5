using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Search.DTO
{
    /// <summary>
    /// Body of a product search: the chosen filters, keyed by filter code, and the sort.
    /// </summary>
    public sealed class SearchRequestDTO
    {
        public SearchRequestDTO(IReadOnlyDictionary<string, object> filters, string sort)
        {
            Filters = filters;
            Sort = sort;
        }

        [JsonProperty("filter")] public IReadOnlyDictionary<string, object> Filters { get; }
        [JsonProperty("sort")] public string Sort { get; }
    }
}
