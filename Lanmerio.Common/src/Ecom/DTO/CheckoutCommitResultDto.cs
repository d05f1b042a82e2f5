/*
 * Reply to placing an order: the ids of the created orders and a payment link, on top of the
 * BaseCheckoutResponseDto fields.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CheckoutCommitResultDto : BaseCheckoutResponseDto
    {
        [JsonProperty("order_ids")] public string[] OrderIds { get; set; }

        /// <summary>
        /// Empty for offline payment.
        /// </summary>
        [JsonProperty("payment_url")] public string PaymentUrl { get; set; }
    }
}
