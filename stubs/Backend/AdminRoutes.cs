// Stand-in for the admin tool's server (the app config, under /v2/api): a device trades its udid for a
// key, and the config is given only for an issued key.
using Lanmerio.Common.AdminTool.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Lanmerio.Backend
{
    internal static class AdminRoutes
    {
        public const string Base = "/v2/api";

        /// <summary>
        /// The admin tool's hosts of the other environments (Test, DevOps and the stages; Dev).
        /// </summary>
        public static readonly string[] OtherHosts = { "test-mobile.shop.example", "epromo.shop.example" };

        public static void Map(WebApplication app)
        {
            app.MapPost(Base + "/auth/udid", async (HttpRequest request, ShopState state) =>
            {
                var udid = (await Routes.Body<UdidPayload>(request))?.Value;
                if (string.IsNullOrEmpty(udid))
                    return Results.BadRequest();
                var key = state.UdidKeys.GetOrAdd(udid, _ => Guid.NewGuid().ToString("N"));
                return Routes.Json(new UdidDto { UserId = udid, Key = key });
            });

            app.MapGet(Base + "/app-config", (HttpRequest request, ShopState state) =>
                IsIssuedKey(request, state) ? Routes.Json(state.AppConfig) : Results.Unauthorized());

            // The promotions running now in the store, or in its region when they name no store.
            app.MapGet(Base + "/promotions", (HttpRequest request, ShopState state, string region_fias_id, string store_id) =>
            {
                if (!IsIssuedKey(request, state))
                    return Results.Unauthorized();
                var storeId = int.TryParse(store_id, out var id) ? id : 0;
                var regionId = state.Regions.FirstOrDefault(r => r.FiasId.ToString() == region_fias_id)?.Id;
                var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return Routes.Json(state.Promotions.Where(p =>
                    (p.StoreIds == null || p.StoreIds.Count == 0 || p.StoreIds.Contains(storeId))
                    && (p.RegionIds == null || p.RegionIds.Count == 0 || (regionId.HasValue && p.RegionIds.Contains((int)regionId.Value)))
                    && (p.BeginsOn == null || p.BeginsOn <= now) && (p.EndsOn == null || p.EndsOn > now)).ToList());
            });

            // The popup promotions of the region, or of every region when they name none; written as the app reads them.
            app.MapGet(Base + "/promotions/extra", (HttpRequest request, ShopState state, string region_fias_id) =>
            {
                if (!IsIssuedKey(request, state))
                    return Results.Unauthorized();
                var regionId = state.Regions.FirstOrDefault(r => r.FiasId.ToString() == region_fias_id)?.Id;
                lock (state.ExtraPromotions)
                    return Routes.Json(state.ExtraPromotions
                        .Where(p => p.RegionIds == null || p.RegionIds.Count == 0 || (regionId.HasValue && p.RegionIds.Contains((int)regionId.Value)))
                        .Select(p => new ExtraPromotionDto { Id = p.Id, Name = p.Name, Picture = p.Picture, Url = p.Url, Deeplink = p.Deeplink, DeeplinkId = p.DeeplinkId })
                        .ToList());
            });
        }

        public static bool IsIssuedKey(HttpRequest request, ShopState state) =>
            state.UdidKeys.Values.Contains(request.Headers.Authorization.ToString());
    }
}
