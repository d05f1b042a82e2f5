/*
 * JSON body for registering a push token: loyalty id, token, and the platform as "ios" or
 * "android".
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Analytics.Loymax
{
    public class LoymaxPushTokenDto
    {
        [JsonProperty("loyaltyId")]
        public int LoyaltyId { get; set; }

        [JsonProperty("pushToken")]
        public string PushToken { get; set; }

        [JsonProperty("platform")]
        public string Platform { get; set; }
    }
}
