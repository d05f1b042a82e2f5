/*
 * Reply that pairs an EAN with the product found for it; Product is null when the key is missing.
 */
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.PriceChecker
{
    public class PriceCheckerResponseDto
    {
        [JsonProperty("ean")]
        public string Ean { get; set; }

        [JsonProperty("product")]
        public ProductDto Product { get; set; }
    }
}
