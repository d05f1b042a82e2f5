using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// An order made earlier from this cart and not yet paid, as the server remembers it.
    /// </summary>
    public class CheckoutExistingOrderDto
    {
        [JsonProperty("recipient")] public CheckoutRecipient Recipient { get; set; }
        [JsonProperty("receive")] public CheckoutReceive Receive { get; set; }

        /// <summary>
        /// Null when unknown, which callers treat as changed.
        /// </summary>
        [JsonProperty("cart_changed")] public bool? CartChanged { get; set; }
    }
}
