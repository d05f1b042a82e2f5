/*
 * Identifies an offer for the cart: the base type carries offer and product ids, the chosen
 * modifications and a comment, and the sealed subtype adds a count.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public class ProductOfferBaseDto
    {
        /// <summary>
        /// Required.Always makes reading fail when the key is missing, while
        /// NullValueHandling.Ignore leaves the key out when a null id is written.
        /// </summary>
        [JsonProperty("offerId", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public long? OfferId { get; set; }

        [JsonProperty("productId", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public long? ProductId { get; set; }

        [JsonProperty("selectedModifications", NullValueHandling = NullValueHandling.Ignore)]
        public List<SelectedModificationDto> SelectedModifications { get; set; }

        [JsonProperty("comment")] public string Comment { get; set; }
    }

    public sealed class ProductOfferDto : ProductOfferBaseDto
    {
        /// <summary>
        /// Count is a double, so fractional amounts such as 0.5 can be expressed.
        /// </summary>
        [JsonProperty("count", Required = Required.Always)] public double Count { get; set; }
    }
}
