using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// Checkout data of the cart: receive methods with their dates, prices and payment methods
    /// keyed by the lowercase payment type.
    /// </summary>
    public class CheckoutDto : BaseCheckoutResponseDto
    {
        [JsonProperty("data")] public CheckoutDataDto Data { get; set; }
        [JsonProperty("summary")] public CheckoutSummary Summary { get; set; }
        [JsonProperty("available_payments")] public Dictionary<string, PaymentMethodDto> AvailablePayments { get; set; }
    }
}
