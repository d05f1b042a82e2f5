// Stand-in for the online shop's favourites service (under /ecom): the signed-in user's favourite
// products added and deleted, their ids, and the products themselves as the store sells them.
// Every call needs the user's L80 token.
using Lanmerio.Common.Ecom.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    /// <summary>
    /// Maps four favourites routes that each go through WithFavorites, which answers 401 when the
    /// Authorization header matches no account and otherwise hands that account's list of product
    /// ids to the route. Each read or write of the list locks it. Add answers 404 for a product the
    /// catalogue lacks and keeps duplicates out, delete reports whether anything was removed, and
    /// the full listing goes newest first with the asked store's stock, skipping ids the catalogue
    /// no longer has.
    /// </summary>
    internal static class FavoritesRoutes
    {
        private const string Base = StoreRoutes.Base;

        public static void Map(WebApplication app)
        {
            var accounts = app.Services.GetRequiredService<AccountState>();
            var shop = app.Services.GetRequiredService<ShopState>();

            // A product the catalogue does not hold is refused; adding one twice keeps it once.
            app.MapPost(Base + "/favorites/add", async (HttpRequest request) =>
            {
                var productId = (await CartRoutes.Body(request)).Value<int>("productId");
                return WithFavorites(request, accounts, shop, favorites =>
                {
                    if (CatalogState.Of(shop).Products.All(p => p.Id != productId))
                        return Routes.Json(new { message = "Товар не найден" }, 404);
                    lock (favorites)
                        if (!favorites.Contains(productId))
                            favorites.Add(productId);
                    return Routes.Json(new { success = true });
                });
            });

            app.MapPost(Base + "/favorites/delete", async (HttpRequest request) =>
            {
                var productId = (await CartRoutes.Body(request)).Value<int>("productId");
                return WithFavorites(request, accounts, shop, favorites =>
                {
                    bool removed;
                    lock (favorites)
                        removed = favorites.Remove(productId);
                    return Routes.Json(new { success = removed });
                });
            });

            app.MapGet(Base + "/favorites/fields", (HttpRequest request) => WithFavorites(request, accounts, shop, favorites =>
            {
                lock (favorites)
                    return Routes.Json(new { productIds = favorites.ToList() });
            }));

            // The favourites, newest first, with the stock of the store asked for.
            app.MapPost(Base + "/favorites", async (HttpRequest request) =>
            {
                var body = await CartRoutes.Body(request);
                return WithFavorites(request, accounts, shop, favorites =>
                {
                    var storeId = int.TryParse(body.Value<string>("storeId"), out var id) ? id : 0;
                    List<int> ids;
                    lock (favorites)
                        ids = favorites.AsEnumerable().Reverse().ToList();
                    var products = ids.Select(i => CatalogState.Of(shop).Products.FirstOrDefault(p => p.Id == i))
                        .Where(p => p != null).Select(p => Favorite(CatalogState.InStore(p, storeId)));
                    return Routes.Json(new { products });
                });
            });
        }

        private static IResult WithFavorites(HttpRequest request, AccountState accounts, ShopState shop, Func<List<int>, IResult> answer)
        {
            var account = accounts.AccountOf(request.Headers.Authorization.ToString());
            return account == null ? Routes.Json(new { message = "Требуется авторизация" }, 401) : answer(FavoritesState.Of(shop).Of(account));
        }

        /// <summary>
        /// A product as the favourites list it: its first picture is the catalogue image.
        /// </summary>
        private static JObject Favorite(ProductDto product) => new JObject
        {
            ["id"] = product.Id,
            ["code"] = product.Code,
            ["categoryCodes"] = JArray.FromObject(product.CategoryCodes ?? new List<CategoryCodeDto>()),
            ["title"] = product.Title,
            ["isAdult"] = product.IsAdult == true,
            ["is_new"] = product.IsNew,
            ["saleActive"] = product.IsSaleActive ?? false,
            ["basketStep"] = product.BasketStep,
            ["catalogImageId"] = product.Media?.Count > 0 ? product.Media[0] : null,
            ["price"] = JObject.FromObject(product.Price),
            ["oldPrice"] = product.OldPrice == null ? null : JObject.FromObject(product.OldPrice),
            ["stock"] = JObject.FromObject(product.Stock),
        };
    }
}
