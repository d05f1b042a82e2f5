// Stand-in for the shop's servers: their data, in memory, seeded from seed.json. Each section is read
// into the app's own DTOs, so what the server writes back is the app's JSON.
using System.Collections.Concurrent;
using Lanmerio.Common.AdminTool.DTO;
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class ShopState
    {
        private ShopState(JObject seed)
        {
            Seed = seed;
            AppConfig = seed["appConfig"].ToObject<AppConfigDto>();
            Regions = seed["regions"].ToObject<List<RegionBundleDto>>();
            Shops = seed["shops"].ToObject<List<ShopDto>>();
            Promotions = seed["promotions"].ToObject<List<PromotionDto>>();
            ExtraPromotions = seed["extraPromotions"].ToObject<List<ExtraPromotionSeed>>();
        }

        public JObject Seed { get; }

        public AppConfigDto AppConfig { get; }

        public List<RegionBundleDto> Regions { get; }

        public List<ShopDto> Shops { get; }

        public List<PromotionDto> Promotions { get; }

        public List<ExtraPromotionSeed> ExtraPromotions { get; }

        /// <summary>
        /// The admin tool's keys, by the udid each was issued for.
        /// </summary>
        public ConcurrentDictionary<string, string> UdidKeys { get; } = new ConcurrentDictionary<string, string>();

        public static ShopState Load(string path) => new ShopState(JObject.Parse(File.ReadAllText(path)));
    }
}
