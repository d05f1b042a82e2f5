using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// The chosen payment method (lowercase PaymentType name) and the pages the payment returns to.
    /// </summary>
    public class CheckoutPayment
    {
        [JsonProperty("payment_method")] public string PaymentMethod { get; set; }
        [JsonProperty("return_url")] public string ReturnUrl { get; set; }
        [JsonProperty("failure_url")] public string FailureUrl { get; set; }
    }
}
