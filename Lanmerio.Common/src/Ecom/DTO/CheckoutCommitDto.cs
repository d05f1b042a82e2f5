/*
 * Request body that places an order: the recipient, the payment and the way of receiving, each
 * under its own key.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CheckoutCommitDto
    {
        [JsonProperty("recipient")] public CheckoutRecipient Recipient { get; set; }
        [JsonProperty("payment")] public CheckoutPayment Payment { get; set; }
        [JsonProperty("receive")] public CheckoutReceive Receive { get; set; }
    }
}
