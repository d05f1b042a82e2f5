/*
 * Describes one selectable product option: a code, a display name, how its values are shown, and
 * the list of allowed values, which starts empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products.Modifications;

namespace Lanmerio.Common.Ecom.DTO
{
    public class ProductModificationDto
    {
        [JsonProperty("code")] public string Code { get; set; } = string.Empty;
        [JsonProperty("name")] public string Name { get; set; } = string.Empty;

        /// <summary>
        /// No converter is attached here, so with default Json.NET settings ViewType is written as
        /// a number; it stays Enum when the key is absent.
        /// </summary>
        [JsonProperty("view_type")]
        public ModificationValueType ViewType { get; set; } = ModificationValueType.Enum;

        [JsonProperty("values")] public List<ProductModificationValueDto> Values { get; set; } = new List<ProductModificationValueDto>();
    }
}
