// Stand-in for the shop's store service (under /ecom): regions, shops and the default store.
using Lanmerio.Common.Ecom.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Lanmerio.Backend
{
    internal static class StoreRoutes
    {
        public const string Base = "/ecom";

        public static void Map(WebApplication app)
        {
            app.MapGet(Base + "/regions", (ShopState state) => Routes.Json(new RegionsResponse
            {
                Regions = state.Regions,
                Default = state.Regions.FirstOrDefault(r => r.Default) ?? state.Regions.First(),
            }));

            app.MapGet(Base + "/shops", (ShopState state) => Routes.Json(new ShopsResponse { Shops = state.Shops }));
        }
    }
}
