using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    /// <summary>
    /// What the app needs at start in one reply: the udid key, the app config and the extra
    /// promotions of the region.
    /// </summary>
    public class InitializationDto
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("app_config")]
        public AppConfigDto AppConfig { get; set; }

        [JsonProperty("extra_promotions")]
        public List<ExtraPromotionDto> ExtraPromotions { get; set; } = new List<ExtraPromotionDto>();
    }
}
