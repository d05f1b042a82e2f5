// Stand-in for the shop's product reviews service (under /ecom): the reviews of a product, found by
// its code or gima id, a page of them as the request's pagination asks.
using Lanmerio.Common.Ecom.Reviews.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Lanmerio.Backend
{
    internal static class ProductExtrasRoutes
    {
        public static void Map(WebApplication app)
        {
            // Made now, so the catalogue's answers complete their products from the start.
            ProductExtrasState.Of(app.Services.GetRequiredService<ShopState>());

            app.MapPost(StoreRoutes.Base + "/products/reviews", async (HttpRequest request, ShopState state) =>
            {
                var body = await Routes.Body<ReviewsRequestBodyDto>(request);
                var product = CatalogState.Of(state).FindProduct(body?.Code, body?.GimaId);
                if (product == null)
                    return Routes.Json(new { message = "Товар не найден" }, 404);
                var limit = body.Pagination?.Limit > 0 ? body.Pagination.Limit : 20;
                return Routes.Json(new ReviewsResponseDto
                {
                    Items = ProductExtrasState.Of(state).ReviewsOf(product.Code).Skip(Math.Max(body.Pagination?.Offset ?? 0, 0)).Take(limit).ToList(),
                });
            });
        }
    }
}
