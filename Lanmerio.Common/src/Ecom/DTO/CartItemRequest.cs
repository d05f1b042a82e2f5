/*
 * Request bodies that send product offers to the cart: one carries a flag on whether offers may
 * change, the other names a merchant.
 */
using Lanmerio.Common.Ecom.Cart;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public sealed class CartItemRequest
    {
        [JsonProperty("canChangeOffer", Required = Required.Always)]
        public bool CanChangeOffer { get; set; }

        /// <summary>
        /// Required.Always makes Json.NET reject a null Items array.
        /// </summary>
        [JsonProperty("items", Required = Required.Always)]
        public ProductOfferDto[] Items { get; set; }
    }

    public class CartItemNotAuthRequest
    {
        [JsonProperty("merchant", Required = Required.Always)]
        public string Merchant { get; set; }

        [JsonProperty("items", Required = Required.Always)]
        public ProductOfferDto[] Items { get; set; }
    }
}
