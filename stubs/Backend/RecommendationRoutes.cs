// Stand-in for the recommendation service the app asks for product blocks (its API under
// /api/3.0): the products recommended for a session in a store, as the products' gima ids. Every
// call carries the partner credentials of the app config (seed.json's "appConfig").
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Lanmerio.Backend
{
    internal static class RecommendationRoutes
    {
        private const string Base = "/api/3.0/recommendation";

        public static void Map(WebApplication app)
        {
            var carts = app.Services.GetRequiredService<CartState>();

            // For a session the shop knows nothing about, the store's popular products: those in
            // stock, the most often put in shoppers' carts first, six at most.
            app.MapGet(Base + "/personal", (HttpRequest request, ShopState state) =>
            {
                var partner = state.Seed["appConfig"]?["rocket_retail"];
                if (request.Query["apiKey"] != partner?.Value<string>("apiKey") || request.Query["partnerId"] != partner?.Value<string>("partnerId"))
                    return Results.Text("wrong partner credentials", statusCode: 401);
                if (!int.TryParse(request.Query["stockId"], out var storeId) || state.Shops.All(s => s.MerchantId != storeId))
                    return Routes.Json(new { recommendations = new long[0] });
                var inCarts = carts.Shoppers.Values.SelectMany(s =>
                {
                    lock (s)
                        return s.Lines.Select(l => l.OfferId).Distinct().ToList();
                }).GroupBy(id => id).ToDictionary(g => g.Key, g => g.Count());
                var popular = CatalogState.Of(state).Products
                    .Where(p => (p.Stock?.Qty ?? 0) > 0 && long.TryParse(p.GimaId, out _))
                    .OrderByDescending(p => inCarts.GetValueOrDefault(p.Id ?? 0))
                    .Take(6)
                    .Select(p => long.Parse(p.GimaId));
                return Routes.Json(new { recommendations = popular });
            });
        }
    }
}
