/*
 * Describes one catalog filter as JSON: its name, code and url, its kind, where it sits in the
 * URL, its sort order, an optional min and max range and the selectable values in Items. Name and
 * Code start as empty strings, so they are null only when the payload sends null.
 */
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public sealed class ProductFilterDto
    {
        [JsonProperty("name")] public string Name { get; set; } = string.Empty;
        [JsonProperty("code")] public string Code { get; set; } = string.Empty;
        [JsonProperty("url")] public string Url { get; set; }

        /// <summary>
        /// Type is read and written through EnumMemberJsonConverter instead of Json.NET's default
        /// enum handling.
        /// </summary>
        [JsonProperty("type")]
        [JsonConverter(typeof(EnumMemberJsonConverter<ProductFilterType>))]
        public ProductFilterType Type { get; set; }

        [JsonProperty("isFixed")] public bool IsFixed { get; set; }
        [JsonProperty("isUrlContain")] public bool IsUrlContain { get; set; }
        [JsonProperty("positionInUrl")] public int? PositionInUrl { get; set; }
        [JsonProperty("sort")] public int Sort { get; set; }
        [JsonProperty("min")] public int? Min { get; set; }
        [JsonProperty("max")] public int? Max { get; set; }
        [JsonProperty("disabled")] public bool? Disabled { get; set; }
        [JsonProperty("forActive")] public bool IsForActive { get; set; }
        /// <summary>
        /// Items has no initializer, so it stays null when the payload has no items key.
        /// </summary>
        [JsonProperty("items")] public List<ProductResultFilterMultiItemDTO> Items { get; set; }
    }
}
