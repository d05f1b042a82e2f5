// Stand-in for the recommendation service the app asks for product blocks (its API under
// /api/3.0), answering with the products' gima ids (the shop's /ecom/stores/{id}/products/by-gima
// turns them into products): for a session in a store, the store's popular products; "related",
// those bought in the same orders as the given ones (the shop's order history and the orders made
// at checkout), most often first; "alternatives", the other products of the given ones'
// categories; "search", the store's products whose title holds the phrase; "personal/viewed" and
// "personal/ordered", what its tracking events told it (none: the app sends none). Only products
// in stock are recommended; none is an empty list. Every call carries the partner's id and key
// the app config gives the app (seed.json's "appConfig"); others are refused.
using Lanmerio.Common.Ecom.DTO;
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
            var shop = app.Services.GetRequiredService<ShopState>();
            var carts = app.Services.GetRequiredService<CartState>();

            // For a session the shop knows nothing about, the store's popular products: those in
            // stock, the most often put in shoppers' carts first, six at most.
            app.MapGet(Base + "/personal", (HttpRequest request, ShopState state) =>
            {
                if (!IsPartner(request, state))
                    return Results.Unauthorized();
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

            // What the shopper viewed and ordered is what the tracking events told the service;
            // nothing in the app sends them, so there is none.
            app.MapGet(Base + "/personal/viewed", (HttpRequest request) =>
                IsPartner(request, shop) ? Routes.Json(new { recommendations = new long[0] }) : Results.Unauthorized());

            app.MapGet(Base + "/personal/ordered", (HttpRequest request) =>
                IsPartner(request, shop) ? Routes.Json(new { recommendations = new long[0] }) : Results.Unauthorized());

            app.MapGet(Base + "/search", (HttpRequest request) =>
            {
                if (!IsPartner(request, shop))
                    return Results.Unauthorized();
                if (!int.TryParse(request.Query["stockId"], out var storeId) || shop.Shops.All(s => s.MerchantId != storeId))
                    return Routes.Json(new { recommendations = new long[0] });
                var phrase = request.Query["searchPhrase"].ToString();
                return Answer(CatalogState.Of(shop).Products.Where(p => phrase != "" && p.Title.Contains(phrase, StringComparison.OrdinalIgnoreCase)), new List<ProductDto>());
            });

            app.MapGet(Base + "/related", (HttpRequest request) =>
            {
                if (!IsPartner(request, shop))
                    return Results.Unauthorized();
                var given = Given(request, shop);
                var orders = OrdersState.Of(shop).Orders.Values.SelectMany(list => { lock (list) return list.ToList(); })
                    .Select(o => o.Deliveries?.SelectMany(d => d.Products).Select(p => p.Code).ToList() ?? new List<string>())
                    .Concat(carts.Orders.Values.Select(o => o.Lines.Select(l => carts.Product(l.OfferId)?.Code).ToList()));
                var related = orders.Where(codes => codes.Any(c => given.Any(p => p.Code == c)))
                    .SelectMany(codes => codes.Distinct())
                    .GroupBy(code => code)
                    .OrderByDescending(g => g.Count())
                    .Select(g => CatalogState.Of(shop).Products.FirstOrDefault(p => p.Code == g.Key));
                return Answer(related, given);
            });

            app.MapGet(Base + "/alternatives", (HttpRequest request) =>
            {
                if (!IsPartner(request, shop))
                    return Results.Unauthorized();
                var given = Given(request, shop);
                var categories = given.SelectMany(p => p.CategoryCodes ?? new List<CategoryCodeDto>()).Select(c => c.Code).ToHashSet();
                return Answer(CatalogState.Of(shop).Products.Where(p => p.CategoryCodes?.Any(c => categories.Contains(c.Code)) == true), given);
            });
        }

        private static bool IsPartner(HttpRequest request, ShopState shop) =>
            shop.AppConfig.RocketRetail is { } partner && request.Query["apiKey"] == partner.ApiKey && request.Query["partnerId"] == partner.PartnerId;

        /// <summary>
        /// The products of the request's ids (comma-separated gima ids).
        /// </summary>
        private static List<ProductDto> Given(HttpRequest request, ShopState shop)
        {
            var ids = request.Query["productIds"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            return CatalogState.Of(shop).Products.Where(p => ids.Contains(p.GimaId)).ToList();
        }

        private static IResult Answer(IEnumerable<ProductDto> products, List<ProductDto> given) => Routes.Json(new
        {
            recommendations = products.Where(p => p != null && !given.Contains(p) && (p.Stock?.Qty ?? 0) > 0)
                .Select(p => long.Parse(p.GimaId)).Distinct().ToArray(),
        });
    }
}
