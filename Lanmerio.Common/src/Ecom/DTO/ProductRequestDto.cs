/*
 * Wraps filter values for a product query; the dictionary is set only through the constructor and
 * is sent under the key filter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public sealed class ProductRequestDto
    {
        public ProductRequestDto(IReadOnlyDictionary<string, object> filters)
        {
            Filters = filters;
        }
        [JsonProperty("filter")]
        public IReadOnlyDictionary<string, object> Filters { get; }
    }

}
