/*
 * Carries a filter result: the filters to show, the redirects the response requires, a product
 * counter, and the selected filters as a string-keyed dictionary with untyped values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public sealed class ProductFilterResponseDto
    {
        [JsonProperty("filters")] public ProductFilterDto[] Filters { get; set; }
        [JsonProperty("requiredRedirectFor")] public RequestRedirectDto[] RequiredRedirectFor { get; set; }
        [JsonProperty("product_counter")] public int ProductCounter { get; set; }
        [JsonProperty("selectedFilters")] public Dictionary<string, object> SelectedFilters{ get; set; }
    }

}
