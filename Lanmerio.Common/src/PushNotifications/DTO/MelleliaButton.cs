using Newtonsoft.Json;

namespace Lanmerio.Common.PushNotifications.DTO
{
    /// <summary>
    /// An action button of a Mellelia push message, as the message's button JSON carries it.
    /// </summary>
    public class MelleliaButton
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("uniqueKey")]
        public string UniqueKey { get; set; }
    }
}
