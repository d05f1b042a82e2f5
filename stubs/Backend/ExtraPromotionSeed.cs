// Stand-in for the admin tool's server: a popup promotion as it is kept there, with the regions it runs in.
using Lanmerio.Common.AdminTool.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Backend
{
    public sealed class ExtraPromotionSeed : ExtraPromotionDto
    {
        [JsonProperty("regions")]
        public List<int> RegionIds { get; set; }
    }
}
