// Stand-in for the online shop's price checker service (under /ecom): a scanned barcode looked up
// in a store's assortment; the barcodes of the products come from seed.json's "priceChecker" section.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class PriceCheckerRoutes
    {
        private const string Base = StoreRoutes.Base;

        public static void Map(WebApplication app)
        {
            // The products with that barcode as the store sells them; none for a code the shop
            // does not know, or for a store it does not have.
            app.MapPost(Base + "/price-checker/products", async (HttpRequest request, ShopState state) =>
            {
                var body = await CartRoutes.Body(request);
                var ean = body.Value<string>("ean") ?? "";
                var storeId = body.Value<int>("store_id");
                var code = state.Seed["priceChecker"]?["barcodes"]?[ean]?.ToString();
                var product = CatalogState.Of(state).Products.FirstOrDefault(p => p.Code == code);
                if (product == null || state.Shops.All(s => s.MerchantId != storeId))
                    return Routes.Json(new JArray());
                return Routes.Json(new[] { new { ean, product = CatalogState.InStore(product, storeId) } });
            });
        }
    }
}
