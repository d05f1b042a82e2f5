/*
 * Deserialization shape for one saved card token in processing responses. Fields marked
 * Required.Always make Newtonsoft.Json reject the payload when they are missing; only description
 * may be absent.
 */
using Lanmerio.Common.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerio.Common.Profile.UserCards.DTO
{
    public class CardDto
    {
        [JsonProperty("tokenId", Required = Required.Always)]
        public int Id { get; set; }

        [JsonProperty("pan", Required = Required.Always)]
        public string Pan { get; set; }

        [JsonProperty("description", Required = Required.Default)]
        public string Description { get; set; }

        /// <summary>
        /// The expiredCard value goes through JsonBoolConverter instead of default bool parsing.
        /// </summary>
        [JsonProperty("expiredCard", Required = Required.Always)]
        [JsonConverter(typeof(JsonBoolConverter))]
        public bool IsExpired { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("scheme", Required = Required.Always)]
        public CardSchemeType Scheme { get; set; }
    }
}
