// Stand-in for the shop's catalogue data: the category tree, the products with their prices and
// stock, and the filters computed over them, seeded from seed.json's "catalog" section.
using System.Runtime.CompilerServices;
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class CatalogState
    {
        private static readonly ConditionalWeakTable<ShopState, CatalogState> Table = new ConditionalWeakTable<ShopState, CatalogState>();

        private CatalogState(JObject seed)
        {
            Categories = seed["categories"].ToObject<List<CategoryDto>>();
            SortTypes = seed["sortTypes"].ToObject<List<ProductSortTypeDto>>();
            // Dates such as a discount's end are sent as the seed writes them (ISO 8601), not in a culture's form.
            Products = JsonConvert.DeserializeObject<List<ProductDto>>(seed["products"].ToString(), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }

        public List<CategoryDto> Categories { get; }

        public List<ProductSortTypeDto> SortTypes { get; }

        public List<ProductDto> Products { get; }

        /// <summary>
        /// The catalogue of the server's state (one per server).
        /// </summary>
        public static CatalogState Of(ShopState shop) => Table.GetValue(shop, s => new CatalogState((JObject)s.Seed["catalog"]));

        public CategoryDto FindCategory(string code) => Flatten(Categories).FirstOrDefault(c => c.Code == code);

        /// <summary>
        /// The products of a category or of any category below it.
        /// </summary>
        public IEnumerable<ProductDto> InCategory(string code)
        {
            var category = FindCategory(code);
            if (category == null)
                return Enumerable.Empty<ProductDto>();
            var codes = Flatten(new[] { category }).Select(c => c.Code).ToHashSet();
            return Products.Where(p => p.CategoryCodes?.Any(c => codes.Contains(c.Code)) == true);
        }

        public ProductDto FindProduct(string code, string gimaId) =>
            Products.FirstOrDefault(p => string.IsNullOrEmpty(code) ? p.GimaId == gimaId : p.Code == code);

        /// <summary>
        /// Products whose title holds every word of the query.
        /// </summary>
        public IEnumerable<ProductDto> Search(string query)
        {
            var words = (query ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return words.Length == 0
                ? Enumerable.Empty<ProductDto>()
                : Products.Where(p => words.All(w => p.Title.Contains(w, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// The chosen filters, keyed by filter code: a check is true, a multi-check or radio lists the
        /// chosen codes, a range is [min, max].
        /// </summary>
        public static IEnumerable<ProductDto> Filter(IEnumerable<ProductDto> products, IDictionary<string, JToken> filters)
        {
            foreach (var (code, value) in filters ?? new Dictionary<string, JToken>())
            {
                var chosen = value is JArray array ? array.Select(v => v.ToString()).ToList() : new List<string> { value?.ToString() };
                products = code switch
                {
                    "brand" => products.Where(p => chosen.Contains(p.Brand?.Code)),
                    "country" => products.Where(p => chosen.Contains(Country(p))),
                    "sale" => value?.Type == JTokenType.Boolean && (bool)value ? products.Where(p => p.IsSaleActive == true) : products,
                    "price" when chosen.Count == 2 => products.Where(p => p.Price.Value >= double.Parse(chosen[0]) && p.Price.Value <= double.Parse(chosen[1])),
                    "is_adult" => products.Where(p => p.IsAdult != true || (bool)value),
                    _ => products,
                };
            }
            return products;
        }

        /// <summary>
        /// The filters offered over the products: each option with the count it would leave, given the
        /// other filters chosen. Written in the shape both the catalogue's and the search's filter
        /// DTOs read.
        /// </summary>
        public static List<JObject> Filters(IEnumerable<ProductDto> all, IDictionary<string, JToken> chosen)
        {
            var list = all.ToList();
            IEnumerable<ProductDto> Others(string code) =>
                Filter(list, chosen?.Where(kv => kv.Key != code).ToDictionary(kv => kv.Key, kv => kv.Value));
            JObject Options(string code, string name, string type, int sort, Func<ProductDto, (string Code, string Name)> key) =>
                JObject.FromObject(new
                {
                    name, code, type, sort,
                    items = list.Select(key).Distinct().OrderBy(k => k.Name).Select(k => new
                    {
                        name = k.Name, code = k.Code, counter = Others(code).Count(p => key(p) == k),
                        disabled = !Others(code).Any(p => key(p) == k), forActive = true,
                    }),
                });
            var prices = list.Select(p => p.Price.Value ?? 0).DefaultIfEmpty(0).ToList();
            return new List<JObject>
            {
                JObject.FromObject(new { name = "Цена", code = "price", type = "range", sort = 1, min = (int)Math.Floor(prices.Min()), max = (int)Math.Ceiling(prices.Max()) }),
                Options("brand", "Бренд", "multicheck", 2, p => (p.Brand?.Code, p.Brand?.Name)),
                Options("country", "Страна", "radio", 3, p => (Country(p), Country(p))),
                JObject.FromObject(new { name = "Со скидкой", code = "sale", type = "check", sort = 4, disabled = !Others("sale").Any(p => p.IsSaleActive == true) }),
            };
        }

        /// <summary>
        /// A page of the products sorted by a field (price or title) in a direction (asc or desc).
        /// </summary>
        public static List<ProductDto> Page(IEnumerable<ProductDto> products, string field, string direction, int offset, int perPage)
        {
            Func<ProductDto, object> key = field switch
            {
                "price" or "priceasc" or "pricedesc" => p => p.Price.Value,
                "title" => p => p.Title,
                _ => p => p.Id,
            };
            var desc = direction == "desc" || field == "pricedesc";
            var sorted = desc ? products.OrderByDescending(key) : products.OrderBy(key);
            return sorted.Skip(Math.Max(offset, 0)).Take(perPage > 0 ? perPage : 25).ToList();
        }

        /// <summary>
        /// The product as a store sells it: its stock is that store's.
        /// </summary>
        public static ProductDto InStore(ProductDto product, int storeId)
        {
            var copy = JObject.FromObject(product).ToObject<ProductDto>();
            copy.Stock ??= new StockDto { Qty = 0 };
            copy.Stock.StoreId = storeId;
            ProductExtrasState.Apply(product, copy, storeId);
            return copy;
        }

        private static string Country(ProductDto p) => p.Characteristics?.FirstOrDefault(c => c.Title == "Страна")?.Value;

        private static IEnumerable<CategoryDto> Flatten(IEnumerable<CategoryDto> categories) =>
            categories.SelectMany(c => new[] { c }.Concat(Flatten(c.Items ?? new List<CategoryDto>())));
    }
}
