/*
 * Request that names a barcode (EAN) and a store id for a price lookup.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.PriceChecker
{
    public class PriceCheckerRequestDto
    {
        [JsonProperty("ean")]
        public string Ean { get; set; }

        [JsonProperty("store_id")]
        public int StoreId { get; set; }
    }
}
