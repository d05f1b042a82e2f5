using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Cart
{
    /// <summary>
    /// What the checkout is priced for: the receiving method id (1-4) and the promo code, empty
    /// for none.
    /// </summary>
    public class CheckoutDataRequest
    {
        public CheckoutDataRequest(int methodId, string promocode)
        {
            MethodId = methodId;
            Promocode = promocode ?? string.Empty;
        }

        [JsonProperty("method_id")] public int MethodId { get; }

        [JsonProperty("promocode")] public string Promocode { get; }
    }
}
