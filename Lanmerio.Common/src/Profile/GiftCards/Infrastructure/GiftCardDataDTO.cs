using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.GiftCards.Infrastructure
{
    /// <summary>
    /// A gift card's data; an error reply fills only ErrorCode and ErrorText.
    /// </summary>
    public class GiftCardDataDTO
    {
        [JsonProperty("balance")]
        public decimal Balance { get; set; }

        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; } = -1;

        [JsonProperty("errorText")]
        public string ErrorText { get; set; } = "";
    }
}
