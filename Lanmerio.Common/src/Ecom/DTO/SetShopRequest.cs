/*
 * Sends the chosen merchant and delivery method as get-only integers under merchant_id and
 * delivery_method. It reads back whether the basket changed, a key the response must contain.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class SetShopRequest
    {
        public SetShopRequest(int shopId, int deliveryMethod, bool? simulate)
        {
            ShopId = shopId;
            DeliveryMethod = deliveryMethod;
        }

        [JsonProperty("merchant_id")]
        public int ShopId { get; }

        [JsonProperty("delivery_method")]
        public int DeliveryMethod { get; }
    }

    public class SetShopResponse
    {
        [JsonProperty("wasBasketChange", Required = Required.Always)]
        public bool BasketChanged { get; set; }
    }
}
