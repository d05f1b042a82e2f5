using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// Body of a filters request: the filters already chosen, keyed by filter code.
    /// </summary>
    public sealed class FilterRequestDto
    {
        public FilterRequestDto(IReadOnlyDictionary<string, object> filters)
        {
            Filters = filters;
        }

        [JsonProperty("filter")]
        public IReadOnlyDictionary<string, object> Filters { get; }
    }
}
