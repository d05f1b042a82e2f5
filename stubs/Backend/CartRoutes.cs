// Stand-in for the shop's cart service (under /ecom): the signed-in user's cart read with its totals
// computed from the catalogue's prices and the store's delivery terms, lines set, commented and
// cleared; the user's current store and receive method, the receive methods the store offers, and
// the user's delivery address.
// Every call needs the user's L80 token.
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class CartRoutes
    {
        private const string Base = StoreRoutes.Base;

        public static void Map(WebApplication app)
        {
            var accounts = app.Services.GetRequiredService<AccountState>();
            var state = app.Services.GetRequiredService<CartState>();

            app.MapGet(Base + "/cart", (HttpRequest request) =>
                WithShopper(request, accounts, state, shopper => Routes.Json(Cart(state, shopper))));

            // Each item's count replaces the line's (0 deletes it); more than the store holds is refused.
            app.MapPost(Base + "/cart/items", async (HttpRequest request) =>
            {
                var body = await Body(request);
                return WithShopper(request, accounts, state, shopper =>
                {
                    var changed = new JArray();
                    lock (shopper)
                    {
                        foreach (var item in body["items"] ?? new JArray())
                        {
                            var offerId = item.Value<long>("offerId");
                            var count = item.Value<double>("count");
                            var product = state.Product(offerId);
                            if (product == null)
                                return Routes.Json(new { message = "Товар не найден" }, 404);
                            if (count > (product.Stock?.Qty ?? 0))
                                return Routes.Json(new { message = $"Доступно не более {product.Stock?.Qty ?? 0}" }, 400);
                            var line = shopper.Lines.FirstOrDefault(l => l.OfferId == offerId && SameModifications(l.Modifications, item["selectedModifications"] as JArray));
                            if (count <= 0)
                                shopper.Lines.Remove(line);
                            else if (line == null)
                                shopper.Lines.Add(new CartState.Line { OfferId = offerId, Count = count, Comment = item.Value<string>("comment"), Modifications = item["selectedModifications"] as JArray });
                            else
                                line.Count = count;
                            changed.Add(new JObject { ["offerId"] = offerId, ["count"] = Math.Max(count, 0) });
                        }
                    }
                    return Routes.Json(new JObject { ["basket"] = Basket(state, shopper), ["changed"] = changed });
                });
            });

            app.MapPost(Base + "/cart/items/comment", async (HttpRequest request) =>
            {
                var body = await Body(request);
                return WithShopper(request, accounts, state, shopper =>
                {
                    lock (shopper)
                        foreach (var item in body["items"] ?? new JArray())
                        {
                            var line = shopper.Lines.FirstOrDefault(l => l.OfferId == item.Value<long>("offerId"));
                            if (line == null)
                                return Routes.Json(new { message = "Товара нет в корзине" }, 404);
                            line.Comment = item.Value<string>("comment");
                        }
                    return Routes.Json(new { });
                });
            });

            app.MapDelete(Base + "/cart", (HttpRequest request) => WithShopper(request, accounts, state, shopper =>
            {
                lock (shopper)
                    shopper.Lines.Clear();
                return Routes.Json(new { });
            }));

            app.MapDelete(Base + "/cart/adult", (HttpRequest request) => WithShopper(request, accounts, state, shopper =>
            {
                lock (shopper)
                    shopper.Lines.RemoveAll(l => state.Product(l.OfferId)?.IsAdult == true);
                return Routes.Json(new { });
            }));

            app.MapGet(Base + "/shops/current", (HttpRequest request) =>
                WithShopper(request, accounts, state, shopper => Routes.Json(new { shop = state.StoreOf(shopper) })));

            // The store and receive method chosen; the cart changes when lines the new store lacks are dropped.
            app.MapPut(Base + "/shops/current", async (HttpRequest request) =>
            {
                var body = await Body(request);
                return WithShopper(request, accounts, state, shopper =>
                {
                    var store = state.Shop.Shops.FirstOrDefault(s => s.MerchantId == body.Value<int>("merchant_id"));
                    if (store == null)
                        return Routes.Json(new { message = "Магазин не найден" }, 404);
                    var method = (ReceivingMethod)body.Value<int>("delivery_method");
                    if (method != ReceivingMethod.RegionDefault && store.ReceiveMethods?.Contains(method) != true)
                        return Routes.Json(new { message = "Магазин не предлагает этот способ получения" }, 400);
                    var changed = shopper.StoreId != null && shopper.StoreId != store.MerchantId && shopper.Lines.Count > 0;
                    shopper.StoreId = store.MerchantId;
                    shopper.Method = method;
                    return Routes.Json(new SetShopResponse { BasketChanged = changed });
                });
            });

            app.MapGet(Base + "/addresses", (HttpRequest request) => WithShopper(request, accounts, state, shopper =>
                Routes.Json(new { addresses = shopper.Address == null ? new JArray() : new JArray(shopper.Address) })));

            // The address saved becomes the user's one delivery address; one without a street line is refused.
            app.MapPut(Base + "/addresses", async (HttpRequest request) =>
            {
                var body = await Body(request);
                return WithShopper(request, accounts, state, shopper =>
                {
                    if (body["address"] is not JObject address || string.IsNullOrWhiteSpace(address.Value<string>("address_string")))
                        return Routes.Json(new { message = "Укажите адрес" }, 400);
                    shopper.Address = address;
                    return Routes.Json(new { id = 1 });
                });
            });

            // The store's methods, the chosen one applied; delivery ones carry the address and price.
            app.MapPost(Base + "/receive-methods", (HttpRequest request) => WithShopper(request, accounts, state, shopper =>
            {
                var store = state.StoreOf(shopper);
                var totals = state.TotalsOf(shopper);
                var set = shopper.Method is not (ReceivingMethod.Undefined or ReceivingMethod.RegionDefault);
                return Routes.Json(new
                {
                    data = new
                    {
                        purchase_method = set,
                        shop = new { name = store.Name, region_id = store.RegionId, merchant_id = store.MerchantId },
                        receiveMethods = (store.ReceiveMethods ?? new List<ReceivingMethod>()).Select(m => new
                        {
                            method_id = (int)m,
                            applied = set && m == shopper.Method,
                            delivery_info = m is ReceivingMethod.Delivery or ReceivingMethod.ExpressDelivery
                                ? new { address_string = shopper.Address?.Value<string>("address_string") ?? "", time = "2 ч", express_time = "", price = (decimal?)(totals.Delivery + totals.OverWeight) }
                                : null,
                        }),
                    },
                });
            }));
        }

        /// <summary>
        /// Runs the answer for the account the L80 token signs in; any other token is refused.
        /// </summary>
        public static IResult WithShopper(HttpRequest request, AccountState accounts, CartState state, Func<CartState.Shopper, IResult> answer)
        {
            var account = accounts.AccountOf(request.Headers.Authorization.ToString());
            return account == null ? Routes.Json(new { message = "Требуется авторизация" }, 401) : answer(state.Of(account));
        }

        public static async Task<JObject> Body(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
        }

        /// <summary>
        /// The cart as the app reads it: the lines in stock with their products in the store, the
        /// others as unavailable, and the totals.
        /// </summary>
        public static JObject Cart(CartState state, CartState.Shopper shopper)
        {
            List<CartState.Line> lines;
            lock (shopper)
                lines = shopper.Lines.ToList();
            var store = state.StoreOf(shopper);
            var items = new JArray();
            var unavailable = new JArray();
            foreach (var line in lines)
            {
                var product = state.Product(line.OfferId);
                if (product == null)
                    continue;
                var inStock = (product.Stock?.Qty ?? 0) > 0;
                (inStock ? items : unavailable).Add(new JObject
                {
                    ["count"] = line.Count,
                    ["p"] = CartProduct(state, product, line.Count, store.MerchantId),
                    ["selectedModifications"] = line.Modifications,
                    ["comment"] = line.Comment,
                });
            }
            var totals = state.TotalsOf(shopper);
            var delivery = totals.Delivery + totals.OverWeight;
            return new JObject
            {
                ["summary"] = new JObject
                {
                    ["sum"] = Money(totals.Full),
                    ["total"] = Money(totals.Sum + delivery),
                    ["discounts"] = new JArray(),
                    ["promoCodes"] = new JArray(),
                    ["totalWeight"] = totals.Weight,
                    ["price"] = delivery,
                    ["delivery_price"] = totals.Delivery,
                    ["delivery_over_price"] = totals.OverWeight,
                },
                ["items"] = items,
                ["itemsUnavailable"] = unavailable,
                ["minCart"] = Basket(state, shopper),
            };
        }

        public static JObject Money(decimal value) => new JObject { ["value"] = value, ["currency"] = "RUB" };

        /// <summary>
        /// A cart line's product: its price, and a product on sale's old price, are the line's (unit price times count);
        /// its discount is the catalogue's, for one unit.
        /// </summary>
        private static JObject CartProduct(CartState state, ProductDto product, double count, int storeId) => new JObject
        {
            ["id"] = product.Id,
            ["productId"] = product.ProductId ?? product.Id.ToString(),
            ["name"] = product.Title,
            ["code"] = product.Code,
            ["gimaId"] = product.GimaId,
            ["price"] = new JObject { ["value"] = (product.Price.Value ?? 0) * count, ["currency"] = product.Price.Currency, ["per"] = product.Price.UnitType?.ToString() },
            ["oldPrice"] = product.OldPrice?.Value is { } oldPrice ? new JObject { ["value"] = oldPrice * count, ["currency"] = product.OldPrice.Currency } : null,
            ["pricePerOne"] = product.Price.Value,
            ["saleActive"] = product.IsSaleActive ?? false,
            ["discount"] = product.Discount == null ? null : JObject.FromObject(product.Discount),
            ["weight"] = state.WeightOf(product),
            ["basketStep"] = product.BasketStep,
            ["stock"] = new JObject { ["qty"] = product.Stock?.Qty ?? 0, ["storeId"] = storeId },
            ["image"] = product.Media?.Count > 0 ? new JObject { ["id"] = product.Media[0] } : null,
            ["isAdult"] = product.IsAdult == true,
            ["categoryCodes"] = new JArray((product.CategoryCodes ?? new List<CategoryCodeDto>()).Select(c => c.Code)),
            ["modifications"] = JArray.FromObject(product.Modifications ?? new List<ProductModificationDto>()),
        };

        private static JObject Basket(CartState state, CartState.Shopper shopper)
        {
            List<CartState.Line> lines;
            lock (shopper)
                lines = shopper.Lines.ToList();
            return new JObject
            {
                ["offers"] = new JArray(lines.Select(l => new JObject { ["offerId"] = l.OfferId, ["qty"] = l.Count })),
                ["totalCount"] = lines.Count,
                ["totalSum"] = state.TotalsOf(shopper).Sum,
            };
        }

        private static bool SameModifications(JArray a, JArray b) =>
            JToken.DeepEquals(a?.Count > 0 ? a : null, b?.Count > 0 ? b : null);
    }
}
