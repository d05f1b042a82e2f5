// Stand-in for the shop's cart, checkout and billing data: each signed-in account's cart lines, its
// store and receive method, its delivery address, the orders checkout made from its cart (each with
// its payment, which the billing stand-in keeps unpaid until a test's own call sets it paid), and
// the bank cards saved for each account. Prices and stock come from the catalogue; delivery prices,
// the promo codes and the address directory from seed.json's "cart" section.
using System.Collections.Concurrent;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class CartState
    {
        private int _lastOrderId = 100000;

        public CartState(ShopState shop)
        {
            Shop = shop;
            Seed = (JObject)shop.Seed["cart"];
        }

        public ShopState Shop { get; }

        public JObject Seed { get; }

        /// <summary>
        /// What the shop keeps for each account.
        /// </summary>
        public ConcurrentDictionary<AccountState.Account, Shopper> Shoppers { get; } = new ConcurrentDictionary<AccountState.Account, Shopper>();

        /// <summary>
        /// Orders by their id.
        /// </summary>
        public ConcurrentDictionary<string, Order> Orders { get; } = new ConcurrentDictionary<string, Order>();

        /// <summary>
        /// The bank cards saved for each shop account (by its magento account id).
        /// </summary>
        public ConcurrentDictionary<string, List<JObject>> Cards { get; } = new ConcurrentDictionary<string, List<JObject>>();

        /// <summary>
        /// The card forms the billing opened: the account each one adds a card to, and where it
        /// returns.
        /// </summary>
        public ConcurrentDictionary<string, (string Account, string Callback)> CardForms { get; } = new ConcurrentDictionary<string, (string, string)>();

        public Shopper Of(AccountState.Account account) => Shoppers.GetOrAdd(account, _ => new Shopper());

        /// <summary>
        /// The store the account shops in: the one it chose, or the default store of the default region.
        /// </summary>
        public ShopDto StoreOf(Shopper shopper)
        {
            var defaultRegion = Shop.Regions.FirstOrDefault(r => r.Default)?.Id;
            return Shop.Shops.FirstOrDefault(s => s.MerchantId == shopper.StoreId)
                   ?? Shop.Shops.FirstOrDefault(s => s.Default && s.RegionId == defaultRegion)
                   ?? Shop.Shops.First();
        }

        public ProductDto Product(long? offerId) => CatalogState.Of(Shop).Products.FirstOrDefault(p => p.Id == offerId);

        /// <summary>
        /// A kilogram product weighs what is ordered; a piece weighs what the seed says (half a kilo
        /// when it says nothing).
        /// </summary>
        public decimal WeightOf(ProductDto product) =>
            product.Price?.UnitType == Lanmerio.Common.Ecom.Products.ProductUnitType.Kilogram_1 ? 1m
            : product.Price?.UnitType == Lanmerio.Common.Ecom.Products.ProductUnitType.Gram_100 ? 0.1m
            : Seed["pieceWeights"]?[product.Code]?.Value<decimal>() ?? 0.5m;

        /// <summary>
        /// The cart's totals for its store and receive method: the goods' sum, their weight, and for
        /// delivery its price (free from the store's free-delivery sum) plus a surcharge for each
        /// kilogram over the store's standard weight; and each line on sale's discount (its old price
        /// less its price, times the count).
        /// </summary>
        public Totals TotalsOf(Shopper shopper, ReceivingMethod? method = null)
        {
            method ??= shopper.Method;
            List<Line> lines;
            lock (shopper)
                lines = shopper.Lines.ToList();
            var store = StoreOf(shopper);
            decimal sum = 0, weight = 0;
            var sales = new List<(string Name, decimal Change)>();
            foreach (var line in lines)
            {
                var product = Product(line.OfferId);
                if (product == null || (product.Stock?.Qty ?? 0) <= 0)
                    continue;
                sum += (decimal)(product.Price.Value ?? 0) * (decimal)line.Count;
                weight += WeightOf(product) * (decimal)line.Count;
                if (product.OldPrice?.Value > product.Price.Value)
                    sales.Add((product.Title, (decimal)(product.OldPrice.Value - product.Price.Value) * (decimal)line.Count));
            }
            decimal delivery = 0, over = 0;
            if (method is ReceivingMethod.Delivery or ReceivingMethod.ExpressDelivery && lines.Count > 0)
            {
                delivery = sum >= (store.Delivery?.CostFree ?? 0) ? 0 : Seed["deliveryPrice"].Value<decimal>();
                var standard = store.Delivery?.StandardWeight ?? 0;
                if (standard > 0 && weight > standard)
                    over = Math.Ceiling(weight - standard) * Seed["overweightPricePerKg"].Value<decimal>();
            }
            return new Totals(sum, weight, delivery, over, sales);
        }

        public string NewOrderId() => Interlocked.Increment(ref _lastOrderId).ToString();

        /// <summary>
        /// The billing stand-in's answer stays "unpaid" until a test calls this.
        /// </summary>
        public void SetPaid(string orderId) => Orders[orderId].Paid = true;

        public sealed record Totals(decimal Sum, decimal Weight, decimal Delivery, decimal OverWeight, List<(string Name, decimal Change)> Sales)
        {
            /// <summary>
            /// The goods' sum at full prices.
            /// </summary>
            public decimal Full => Sum + Sales.Sum(s => s.Change);
        }

        public sealed class Shopper
        {
            public List<Line> Lines { get; } = new List<Line>();

            public int? StoreId { get; set; }

            public ReceivingMethod Method { get; set; } = ReceivingMethod.Undefined;

            public JObject Address { get; set; }
        }

        public sealed class Line
        {
            public long OfferId { get; set; }

            public double Count { get; set; }

            public string Comment { get; set; }

            public JArray Modifications { get; set; }
        }

        public sealed class Order
        {
            public string Id { get; set; }

            public AccountState.Account Account { get; set; }

            public List<Line> Lines { get; set; }

            public JObject Commit { get; set; }

            public ShopDto Store { get; set; }

            public ReceivingMethod Method { get; set; }

            public decimal Total { get; set; }

            public decimal Delivery { get; set; }

            public string PaymentType { get; set; }

            /// <summary>
            /// The bank will take the payment (a test's own call sets it).
            /// </summary>
            public bool Paid { get; set; }

            /// <summary>
            /// The payment went through the billing page.
            /// </summary>
            public bool Confirmed { get; set; }

            public bool Cancelled { get; set; }

            public DateTime CreatedAt { get; set; }
        }
    }
}
