/*
 * Carries a favourite product's price from JSON: an optional amount, its currency and the unit the
 * price is given per.
 */
using Lanmerio.Common.Ecom.Products;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerio.Common.Profile
{
    public class FavoritePriceDto
    {
        [JsonProperty("value")] public double? Value { get; set; }

        [JsonProperty("currency")] public string Currency { get; set; }

        /// <summary>
        /// The unit is read and written as its enum name through StringEnumConverter, under the key
        /// per.
        /// </summary>
        [JsonProperty("per")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ProductUnitType? UnitType { get; set; }
    }
}
