// Stand-in for the shop's data beside a product's card: its stock in each store, the shoppers'
// reviews of it and its extra pictures, seeded from seed.json's "productExtras" section. The
// catalogue's answers take from it the stores that stock a product and the rating its reviews give.
using System.Runtime.CompilerServices;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Reviews.DTO;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class ProductExtrasState
    {
        private static readonly ConditionalWeakTable<ShopState, ProductExtrasState> Table = new ConditionalWeakTable<ShopState, ProductExtrasState>();

        // The state each catalogue product belongs to, for the catalogue's static InStore.
        private static readonly ConditionalWeakTable<ProductDto, ProductExtrasState> Owners = new ConditionalWeakTable<ProductDto, ProductExtrasState>();

        private readonly ShopState _shop;

        private ProductExtrasState(ShopState shop)
        {
            _shop = shop;
            var seed = (JObject)shop.Seed["productExtras"] ?? new JObject();
            Media = seed["media"]?.ToObject<Dictionary<string, List<int>>>() ?? new Dictionary<string, List<int>>();
            Stock = seed["stock"]?.ToObject<Dictionary<string, Dictionary<int, double>>>() ?? new Dictionary<string, Dictionary<int, double>>();
            Reviews = (seed["reviews"] as JArray ?? new JArray())
                .Select(r => (r.Value<string>("product"), r.ToObject<ReviewDto>())).ToList();
            foreach (var product in CatalogState.Of(shop).Products)
                Owners.AddOrUpdate(product, this);
        }

        /// <summary>
        /// A product's pictures beyond the catalogue's, by product code.
        /// </summary>
        public Dictionary<string, List<int>> Media { get; }

        /// <summary>
        /// The quantity in each store (by merchant id) of the products whose stock differs between
        /// stores; any other product has the catalogue's quantity in every store.
        /// </summary>
        public Dictionary<string, Dictionary<int, double>> Stock { get; }

        /// <summary>
        /// The reviews, each with the code of its product.
        /// </summary>
        public List<(string Product, ReviewDto Review)> Reviews { get; }

        public static ProductExtrasState Of(ShopState shop) => Table.GetValue(shop, s => new ProductExtrasState(s));

        /// <summary>
        /// The product's reviews, newest first.
        /// </summary>
        public List<ReviewDto> ReviewsOf(string code)
        {
            lock (Reviews)
                return Reviews.Where(r => r.Product == code).Select(r => r.Review).OrderByDescending(r => r.Date).ToList();
        }

        public double QtyIn(ProductDto product, int storeId) =>
            Stock.TryGetValue(product.Code, out var stores) && stores.TryGetValue(storeId, out var qty) ? qty : product.Stock?.Qty ?? 0;

        /// <summary>
        /// Completes a catalogue product's copy as a store sells it: the quantity there, the other
        /// stores that stock it, the rating of its reviews and its pictures.
        /// </summary>
        public static void Apply(ProductDto product, ProductDto copy, int storeId)
        {
            if (!Owners.TryGetValue(product, out var extras))
                return;
            copy.Stock.Qty = extras.QtyIn(product, storeId);
            copy.Stock.Shops = extras._shop.Shops.Where(s => s.MerchantId != storeId && extras.QtyIn(product, s.MerchantId) > 0)
                .Select(s => new AvailableShopsDto
                {
                    Id = s.MerchantId,
                    Name = s.Name,
                    AddressString = s.AddressString,
                    Applied = true,
                    Qty = extras.QtyIn(product, s.MerchantId),
                    Working = s.TimeWork == null ? null : $"{s.TimeWork.Workdays.Open}–{s.TimeWork.Workdays.Close}",
                }).ToList();
            var reviews = extras.ReviewsOf(product.Code);
            if (reviews.Count > 0)
                copy.Rate = new RateDto { Rating = Math.Round(reviews.Average(r => r.Rate), 1), ReviewsCount = reviews.Count };
            if (extras.Media.TryGetValue(product.Code, out var media))
                copy.Media = (product.Media ?? new List<int>()).Concat(media).Distinct().ToList();
        }
    }
}
