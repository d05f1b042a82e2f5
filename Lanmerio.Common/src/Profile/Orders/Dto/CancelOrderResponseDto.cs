using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.Orders.Dto
{
    /// <summary>
    /// GotRefund is true when an online payment was returned to the card at once.
    /// </summary>
    public class CancelOrderResponseDto
    {
        [JsonProperty("got_refund")] public bool GotRefund { get; set; }
    }
}
