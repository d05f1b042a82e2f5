/*
 * Describes a tutorial item in JSON. Deserializing fails when show_type or name is missing, and
 * the other keys are optional.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.InfoPages.DTO
{
    public class TutorialDto
    {
        /// <summary>
        /// Always also rejects an explicit null for this key.
        /// </summary>
        [JsonProperty("show_type", Required = Required.Always)]
        public TutorialContentType ContentType { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Title { get; set; }
        [JsonProperty("bannerUrl", Required = Required.Default)]
        public string BannerUrl { get; set; }

        /// <summary>
        /// A missing key keeps the empty-string default, but an explicit null in the JSON replaces
        /// it.
        /// </summary>
        [JsonProperty("description", Required = Required.Default)]
        public string Description { get; set; } = string.Empty;

        [JsonProperty("url", Required = Required.Default)]
        public string Url { get; set; } = string.Empty;

    }
}
