using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CheckoutPointsResponseDto : BaseCheckoutResponseDto
    {
        [JsonProperty("content")] public CheckoutPointsContentDto Content { get; set; }
    }

    /// <summary>
    /// The user's points: Total on the card, Available to pay this order with.
    /// </summary>
    public class CheckoutPointsContentDto
    {
        [JsonProperty("total")] public int Total { get; set; }
        [JsonProperty("available")] public int Available { get; set; }
        [JsonProperty("burnable_points_text")] public string BurnablePointsText { get; set; }
    }
}
