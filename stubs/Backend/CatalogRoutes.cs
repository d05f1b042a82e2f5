// Stand-in for the shop's catalogue service (under /ecom): the category tree of a store, product
// lists paged, sorted and filtered by the query, product details, the filters of a category and the
// product search with its filters.
using Lanmerio.Common.Ecom.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class CatalogRoutes
    {
        private const string Base = StoreRoutes.Base;

        public static void Map(WebApplication app)
        {
            app.MapGet(Base + "/stores/{storeId:int}/categories", (int storeId, ShopState state) =>
                Routes.Json(CatalogState.Of(state).Categories));

            app.MapGet(Base + "/stores/{storeId:int}/categories/{code}", (int storeId, string code, ShopState state) =>
                CatalogState.Of(state).FindCategory(code) is { } category
                    ? Routes.Json(category.Items ?? new List<CategoryDto>())
                    : Results.NotFound());

            app.MapGet(Base + "/products/sort-types", (ShopState state) =>
                Routes.Json(new ProductSortTypesDto { Items = CatalogState.Of(state).SortTypes }));

            // Filters come as "code:value,value" query parameters here.
            app.MapGet(Base + "/stores/{storeId:int}/categories/{code}/products", (HttpRequest request, string code, ShopState state) =>
            {
                var catalog = CatalogState.Of(state);
                if (catalog.FindCategory(code) == null)
                    return Results.NotFound();
                var filters = request.Query["filters"].Where(f => f.Contains(':'))
                    .ToDictionary(f => f.Split(':')[0], f => (JToken)new JArray(f.Split(':')[1].Split(',')));
                AddAdult(request, filters);
                return ProductPage(request, CatalogState.Filter(catalog.InCategory(code), filters));
            });

            app.MapPost(Base + "/stores/{storeId:int}/products", async (HttpRequest request, ShopState state) =>
            {
                var filters = await ChosenFilters(request);
                var code = filters.TryGetValue("category", out var c) ? c.ToString() : null;
                filters.Remove("category");
                return ProductPage(request, CatalogState.Filter(CatalogState.Of(state).InCategory(code), filters));
            });

            app.MapGet(Base + "/stores/{storeId:int}/brands/{brand}/products", (HttpRequest request, string brand, ShopState state) =>
            {
                var filters = new Dictionary<string, JToken> { ["brand"] = new JArray(brand) };
                AddAdult(request, filters);
                return ProductPage(request, CatalogState.Filter(CatalogState.Of(state).Products, filters));
            });

            app.MapGet(Base + "/stores/{storeId:int}/product", (HttpRequest request, int storeId, ShopState state) =>
                CatalogState.Of(state).FindProduct(request.Query["productCode"], request.Query["gimaId"]) is { } product
                    ? Routes.Json(CatalogState.InStore(product, storeId))
                    : Routes.Json(new { message = "Товар не найден" }, 404));

            // The products of these gima ids the catalogue holds, as the store sells them.
            app.MapGet(Base + "/stores/{storeId:int}/products/by-gima", (HttpRequest request, int storeId, ShopState state) =>
                Routes.Json(request.Query["gimaIds"].SelectMany(g => CatalogState.Of(state).Products.Where(p => p.GimaId == g))
                    .Select(p => CatalogState.InStore(p, storeId))));

            app.MapPost(Base + "/stores/{storeId:int}/categories/{code}/filters", async (HttpRequest request, string code, ShopState state) =>
            {
                var all = CatalogState.Of(state).InCategory(code).ToList();
                var chosen = await ChosenFilters(request);
                return Routes.Json(new
                {
                    filters = CatalogState.Filters(all, chosen),
                    product_counter = CatalogState.Filter(all, chosen).Count(),
                    selectedFilters = chosen,
                });
            });

            // The hints while a query is typed: the titles of the products it finds and their
            // categories.
            app.MapGet(Base + "/stores/{storeId:int}/search/autohints", (HttpRequest request, ShopState state) =>
            {
                var found = CatalogState.Of(state).Search(request.Query["query"]).ToList();
                return Routes.Json(new
                {
                    data = new
                    {
                        query = request.Query["query"].ToString(),
                        populars = new object[0],
                        autofills = found.Select(p => new { text = p.Title, full_text = p.Title }),
                        categories = found.SelectMany(p => p.CategoryCodes ?? new List<CategoryCodeDto>()).GroupBy(c => c.Code)
                            .Select(g => new { id = g.First().Id, code = g.Key, name = g.First().Name }),
                    },
                });
            });

            // The products whose title holds the query's words, narrowed by the chosen filters and
            // sorted, in one group; the filters are offered over everything the query found.
            app.MapPost(Base + "/stores/{storeId:int}/search", async (HttpRequest request, int storeId, ShopState state) =>
            {
                var body = await ReadBody(request);
                var chosen = Chosen(body);
                AddAdult(request, chosen);
                var sort = body["sort"]?.ToString() ?? "default";
                var found = CatalogState.Of(state).Search(request.Query["query"]).ToList();
                var shown = CatalogState.Filter(found, chosen).ToList();
                var page = CatalogState.Page(shown, sort, null, 0, int.MaxValue);
                return Routes.Json(new
                {
                    items = page.Count == 0 ? new object[0] : new object[] { new { name = request.Query["query"].ToString(), products = page.Select(p => ToSearchProduct(CatalogState.InStore(p, storeId))) } },
                    filters = found.Count == 0 ? null : CatalogState.Filters(found, chosen),
                    selectedFilters = chosen,
                    sort,
                    count = shown.Count,
                });
            });
        }

        private static IResult ProductPage(HttpRequest request, IEnumerable<ProductDto> products)
        {
            var list = products.ToList();
            int.TryParse(request.Query["offset"], out var offset);
            var perPage = int.TryParse(request.Query["perPage"], out var n) ? n : 25;
            var storeId = int.Parse((string)request.RouteValues["storeId"]);
            return Routes.Json(new ProductResultDto
            {
                Items = CatalogState.Page(list, request.Query["orderField"], request.Query["orderDirection"], offset, perPage)
                    .Select(p => CatalogState.InStore(p, storeId)).ToList(),
                Range = list.Count,
            });
        }

        /// <summary>
        /// A request with isAdult=false leaves the adult products out.
        /// </summary>
        private static void AddAdult(HttpRequest request, IDictionary<string, JToken> filters)
        {
            if (bool.TryParse(request.Query["isAdult"], out var adult))
                filters["is_adult"] = adult;
        }

        private static async Task<JObject> ReadBody(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
        }

        private static async Task<Dictionary<string, JToken>> ChosenFilters(HttpRequest request) => Chosen(await ReadBody(request));

        private static Dictionary<string, JToken> Chosen(JObject body) =>
            (body["filter"] as JObject)?.Properties().ToDictionary(p => p.Name, p => p.Value) ?? new Dictionary<string, JToken>();

        /// <summary>
        /// A product as the search lists it (its title is the name).
        /// </summary>
        private static JObject ToSearchProduct(ProductDto product)
        {
            var json = JObject.FromObject(product, Newtonsoft.Json.JsonSerializer.Create(new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore }));
            json["name"] = product.Title;
            json["brandName"] = product.Brand?.Name;
            json["categoryName"] = product.CategoryCodes?.FirstOrDefault()?.Name;
            return json;
        }
    }
}
