// Stand-in for the shop's checkout service (under /ecom) and the bank's billing page: the checkout of
// the signed-in user's cart priced for a receive method and a promo code the server checks, with the
// store's time slots; the order made from the cart on commit (the cart then empties), read back through
// OrdersRoutes; and the billing stand-in's payment page, whose "pay" answers with the failure address (unpaid)
// unless a test's own call set the order paid (CartState.SetPaid), then with the return address;
// and the pay service's cashback balance.
using System.Globalization;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class PaymentRoutes
    {
        private const string Base = StoreRoutes.Base;
        public const string BillingHost = "pay.shop.example";

        public static void Map(WebApplication app)
        {
            var accounts = app.Services.GetRequiredService<AccountState>();
            var state = app.Services.GetRequiredService<CartState>();

            app.MapPost(Base + "/checkout", async (HttpRequest request) =>
            {
                var body = await CartRoutes.Body(request);
                return CartRoutes.WithShopper(request, accounts, state, shopper =>
                {
                    if (shopper.Lines.Count == 0)
                        return Error("empty_cart", "Корзина пуста");
                    var method = (ReceivingMethod)body.Value<int>("method_id");
                    var promo = Promo(state, body.Value<string>("promocode"));
                    if (promo.Error != null)
                        return promo.Error;
                    var store = state.StoreOf(shopper);
                    var totals = state.TotalsOf(shopper, method);
                    var change = Change(totals, promo.Code);
                    var price = totals.Sum - change + totals.Delivery + totals.OverWeight;
                    var payment = new JObject { ["IsActive"] = true, ["IsVisible"] = true, ["ItemsCount"] = shopper.Lines.Count, ["Sum"] = price, ["Currency"] = "RUB" };
                    return Routes.Json(new JObject
                    {
                        ["data"] = new JObject
                        {
                            ["receive_methods"] = new JArray((store.ReceiveMethods ?? new List<ReceivingMethod>()).Select(m => new JObject
                            {
                                ["id"] = store.MerchantId * 10 + (int)m,
                                ["method_id"] = (int)m,
                                ["delivery_info"] = new JObject { ["dates"] = new JArray(Dates(store)) },
                                ["pickup_info"] = new JObject { ["dates"] = new JArray(Dates(store)) },
                            })),
                            ["user_addresses"] = shopper.Address == null ? new JArray() : new JArray(shopper.Address),
                            ["sbermarket_errors"] = CheckoutExtrasRoutes.Unavailable(state, shopper),
                        },
                        ["summary"] = new JObject
                        {
                            ["price"] = CartRoutes.Money(price),
                            ["delivery_price"] = CartRoutes.Money(totals.Delivery + totals.OverWeight),
                            // The goods at full prices, each line on sale a Product discount (ids from 2; 1 is the promo code's).
                            ["non_adult_items_price"] = CartRoutes.Money(totals.Full),
                            ["discounts"] = new JArray(totals.Sales.Select((s, i) => new JObject
                            {
                                ["id"] = i + 2, ["type"] = "Product", ["name"] = s.Name, ["value"] = s.Change, ["change"] = s.Change,
                            }).Concat(promo.Code == null ? Enumerable.Empty<JObject>() : new[] { new JObject
                            {
                                ["id"] = 1, ["type"] = "Order", ["name"] = $"Промокод {promo.Code["code"]}", ["value"] = change, ["change"] = change,
                            } })),
                            ["promocodes"] = promo.Code == null ? new JArray() : new JArray(new JObject
                            {
                                ["id"] = 1, ["type"] = "Discount", ["status"] = "Active", ["discount_id"] = 1, ["change"] = change,
                                ["name"] = promo.Code["code"], ["code"] = promo.Code["code"], ["condition"] = promo.Code["condition"],
                            }),
                        },
                        ["available_payments"] = new JObject { ["online"] = payment, ["offline"] = payment.DeepClone() },
                    });
                });
            });

            // Loyalty mechanic 3 (promo codes and points) for a card with points, else 2 (promo codes).
            app.MapGet(Base + "/checkout/segment", (HttpRequest request) =>
            {
                var account = accounts.AccountOf(request.Headers.Authorization.ToString());
                if (account == null)
                    return Routes.Json(new { message = "Требуется авторизация" }, 401);
                return Routes.Json(new { content = CheckoutExtrasRoutes.Segment(state.Shop, Points(account) > 0 ? 3 : 2) });
            });

            // Points pay at most half of the goods.
            app.MapGet(Base + "/checkout/points", (HttpRequest request) => CartRoutes.WithShopper(request, accounts, state, shopper =>
            {
                var account = accounts.AccountOf(request.Headers.Authorization.ToString());
                var total = Points(account);
                var available = (int)Math.Min(total, Math.Floor(state.TotalsOf(shopper).Sum / 2));
                return Routes.Json(new { content = new { total, available } });
            }));

            app.MapPost(Base + "/checkout/commit", async (HttpRequest request) =>
            {
                var body = await CartRoutes.Body(request);
                var account = accounts.AccountOf(request.Headers.Authorization.ToString());
                return CartRoutes.WithShopper(request, accounts, state, shopper => Commit(state, account, shopper, body));
            });

            // The pay service's cashback balance of the user the L80 token signs in (seed.json's
            // "cart"/"cashback" by phone; none is 0).
            app.MapPost("/cashback/balance", async (HttpRequest request) =>
            {
                var body = await CartRoutes.Body(request);
                var account = accounts.AccountOf(body.Value<string>("token"));
                if (account == null)
                    return Routes.Json(new { code = "401", message = "Требуется авторизация" }, 401);
                return Routes.Json(new
                {
                    avlBalAmount = state.Seed["cashback"]?[account.Phone ?? ""] ?? 0,
                    avlBalCurrency = "RUB",
                    code = "0",
                    panDisplay = account.Card?.Number,
                });
            });

            // The billing stand-in: its page offers one "Оплатить" link; the link answers with a
            // redirect to the shop's return address when the order was set paid, else to its failure
            // address.
            app.MapGet("/billing/{orderId}", (string orderId) => state.Orders.ContainsKey(orderId)
                ? Results.Content($"<html><body><a id=\"pay\" href=\"https://{BillingHost}/billing/{orderId}/pay\">Оплатить</a></body></html>", "text/html")
                : Results.NotFound());

            app.MapGet("/billing/{orderId}/pay", (string orderId) =>
            {
                if (!state.Orders.TryGetValue(orderId, out var order))
                    return Results.NotFound();
                order.Confirmed |= order.Paid;
                var address = order.Paid ? order.Commit["payment"]?.Value<string>("return_url") : order.Commit["payment"]?.Value<string>("failure_url");
                return Results.Redirect($"{address}?orderId={orderId}");
            });
        }

        /// <summary>
        /// The order made from the cart: the recipient, a receive method the store offers, one of its
        /// time slots (and an address for delivery) and a valid promo code are required.
        /// </summary>
        private static IResult Commit(CartState state, AccountState.Account account, CartState.Shopper shopper, JObject body)
        {
            var receive = body["receive"] as JObject ?? new JObject();
            var recipient = body["recipient"] as JObject ?? new JObject();
            var method = (ReceivingMethod)receive.Value<int>("method_id");
            var store = state.StoreOf(shopper);
            var delivery = method is ReceivingMethod.Delivery or ReceivingMethod.ExpressDelivery;
            var date = receive.Value<string>(delivery ? "delivery_date" : "pickup_date");
            var time = receive.Value<string>(delivery ? "delivery_time" : "pickup_time");
            if (shopper.Lines.Count == 0)
                return Error("empty_cart", "Корзина пуста");
            if (string.IsNullOrWhiteSpace(recipient.Value<string>("name")) || recipient.Value<string>("phone")?.Count(char.IsDigit) != 11)
                return Error("recipient", "Укажите имя и телефон получателя");
            if (store.ReceiveMethods?.Contains(method) != true)
                return Error("receive_method", "Магазин не предлагает этот способ получения");
            if (delivery && receive["delivery_address"] is not JObject)
                return Error("incorrect_address", "Укажите адрес доставки");
            if (method != ReceivingMethod.ExpressDelivery && !Dates(store).Any(d => d.Value<string>("date").StartsWith(date ?? "-") && d["times"].Any(t => t.Value<string>("id") == time)))
                return Error("timeslot", "Выбранное время недоступно");
            var promo = Promo(state, receive.Value<string>("promocode"));
            if (promo.Error != null)
                return promo.Error;
            var points = CheckoutExtrasRoutes.UsePoints(state, account, shopper, receive);
            if (points.Error != null)
                return points.Error;
            var totals = state.TotalsOf(shopper, method);
            var order = new CartState.Order
            {
                Id = state.NewOrderId(),
                Account = account,
                Commit = body,
                Store = store,
                Method = method,
                Delivery = totals.Delivery + totals.OverWeight,
                Total = totals.Sum - Change(totals, promo.Code) + totals.Delivery + totals.OverWeight - points.Used,
                PaymentType = body["payment"]?.Value<string>("payment_method"),
                CreatedAt = DateTime.UtcNow,
            };
            lock (shopper)
            {
                order.Lines = shopper.Lines.ToList();
                shopper.Lines.Clear();
            }
            state.Orders[order.Id] = order;
            return Routes.Json(new
            {
                order_ids = new[] { order.Id },
                payment_url = order.PaymentType == "online" ? $"https://{BillingHost}/billing/{order.Id}" : "",
            });
        }

        /// <summary>
        /// One order as both of the app's readers take it: the orders list's order under "order",
        /// and checkout's receipt (the store, the deliveries with their slot, the payments) beside it.
        /// </summary>
        /// <summary>
        /// The orders the account made at checkout, as the order service lists them (OrdersRoutes
        /// serves them with the rest of the account's orders).
        /// </summary>
        internal static IEnumerable<JObject> OrdersOf(CartState state, AccountState.Account account) =>
            state.Orders.Values.Where(o => o.Account == account).Select(o => OrderJson(state, o));

        /// <summary>
        /// One order the account made at checkout, with its shop, delivery and payment; null when it
        /// made none of that id.
        /// </summary>
        internal static JObject DetailsOf(CartState state, string orderId, AccountState.Account account) =>
            account != null && state.Orders.TryGetValue(orderId, out var order) && order.Account == account ? Details(state, order) : null;

        private static JObject Details(CartState state, CartState.Order order)
        {
            var receive = order.Commit["receive"] as JObject ?? new JObject();
            var delivery = order.Method is ReceivingMethod.Delivery or ReceivingMethod.ExpressDelivery;
            var date = receive.Value<string>(delivery ? "delivery_date" : "pickup_date");
            var slot = receive.Value<string>(delivery ? "delivery_time" : "pickup_time");
            var recipient = order.Commit["recipient"] as JObject ?? new JObject();
            return new JObject
            {
                ["order"] = OrderJson(state, order),
                ["shop"] = JObject.FromObject(order.Store),
                ["deliveries"] = new JArray(new JObject
                {
                    ["method_id"] = (int)order.Method,
                    ["delivery_at"] = date == null ? null : $"{date}T00:00:00+03:00",
                    ["delivery_time"] = slot == null ? null : new JObject { ["id"] = slot, ["from"] = slot.Split('-').Last(), ["to"] = TimeSpan.Parse(slot.Split('-').Last(), CultureInfo.InvariantCulture).Add(TimeSpan.FromHours(2)).ToString("hh\\:mm") },
                    ["delivery_address"] = (receive["delivery_address"] as JObject)?.Value<string>("address_string") ?? order.Store.AddressString,
                    ["receiver_name"] = recipient.Value<string>("name"),
                    ["receiver_phone"] = recipient.Value<string>("phone"),
                    ["receiver_email"] = recipient.Value<string>("email"),
                }),
                ["payments"] = new JArray(new JObject { ["payment_method"] = order.PaymentType == "online" ? 1 : 2, ["sum"] = CartRoutes.Money(order.Total) }),
            };
        }

        private static JObject OrderJson(CartState state, CartState.Order order)
        {
            var online = order.PaymentType == "online";
            var slot = order.Method is ReceivingMethod.Delivery or ReceivingMethod.ExpressDelivery ? "delivery" : "pickup";
            // The slot's id ends with its start; a slot lasts two hours.
            var from = order.Commit["receive"]?.Value<string>($"{slot}_time")?.Split('-').Last();
            return new JObject
            {
                ["id"] = int.Parse(order.Id),
                ["number"] = order.Id,
                // The shop's clock is Moscow time.
                ["created_at"] = order.CreatedAt.AddHours(3).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                ["customer_status"] = order.Cancelled ? "Canceled" : "New",
                ["awaiting_payment"] = online && !order.Confirmed && !order.Cancelled,
                ["is_payed"] = order.Confirmed,
                ["payment_url"] = online ? $"https://{BillingHost}/billing/{order.Id}" : "",
                ["price"] = order.Total,
                ["products_only_price"] = order.Total - order.Delivery,
                ["delivery_price"] = order.Delivery,
                ["is_cancellation_possible"] = !order.Cancelled,
                ["shop"] = new JObject { ["name"] = order.Store.Name, ["address"] = order.Store.AddressString },
                ["deliveries"] = new JArray(new JObject
                {
                    ["delivery_method"] = order.Method switch
                    {
                        ReceivingMethod.Delivery => "Delivery",
                        ReceivingMethod.ExpressDelivery => "ExpressDelivery",
                        ReceivingMethod.CarPickup => "Drive",
                        _ => "BySelf",
                    },
                    ["delivery_date"] = order.Commit["receive"]?.Value<string>($"{slot}_date"),
                    ["delivery_time"] = from == null ? null : $"{from}-{TimeSpan.Parse(from, CultureInfo.InvariantCulture).Add(TimeSpan.FromHours(2)):hh\\:mm}",
                    ["address_info"] = new JObject { ["address"] = (order.Commit["receive"]?["delivery_address"] as JObject)?.Value<string>("address_string") ?? order.Store.AddressString },
                    ["products"] = new JArray(order.Lines.Select(l => (Line: l, Product: state.Product(l.OfferId))).Select(x => new JObject
                    {
                        ["item_id"] = x.Line.OfferId, ["code"] = x.Product?.Code, ["name"] = x.Product?.Title,
                        ["price"] = (decimal)(x.Product?.Price?.Value ?? 0), ["qty"] = x.Line.Count, ["qty_init"] = x.Line.Count,
                    })),
                }),
                ["payments"] = new JArray(new JObject { ["payment_method"] = online ? 1 : 2 }),
            };
        }

        /// <summary>
        /// The next three days' slots, two hours each, within the store's opening hours (weekdays or
        /// weekends), those of today that have begun left out.
        /// </summary>
        private static List<JObject> Dates(ShopDto store)
        {
            var now = DateTime.UtcNow.AddHours(3);
            var dates = new List<JObject>();
            for (var day = 0; day < 3; day++)
            {
                var date = now.Date.AddDays(day);
                var hours = date.DayOfWeek is DayOfWeek.Saturday or DayOfWeek.Sunday ? store.TimeWork?.Weekends : store.TimeWork?.Workdays;
                var open = TimeSpan.Parse(hours?.Open ?? "09:00", CultureInfo.InvariantCulture);
                var close = TimeSpan.Parse(hours?.Close ?? "21:00", CultureInfo.InvariantCulture);
                var times = new JArray();
                for (var from = open; from + TimeSpan.FromHours(2) <= close; from += TimeSpan.FromHours(2))
                    if (date + from > now)
                        times.Add(new JObject { ["id"] = $"{date:yyyyMMdd}-{from:hh\\:mm}", ["from"] = from.ToString("hh\\:mm"), ["to"] = (from + TimeSpan.FromHours(2)).ToString("hh\\:mm") });
                if (times.Count > 0)
                    dates.Add(new JObject { ["date"] = date.ToString("yyyy-MM-dd'T'00:00:00+03:00"), ["times"] = times });
            }
            return dates;
        }

        /// <summary>
        /// A promo code from the seed's list (case ignored); an unknown one is refused with the
        /// checkout's error body.
        /// </summary>
        private static (JObject Code, IResult Error) Promo(CartState state, string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return (null, null);
            var found = state.Seed["promoCodes"].OfType<JObject>().FirstOrDefault(p => string.Equals(p.Value<string>("code"), code.Trim(), StringComparison.OrdinalIgnoreCase));
            return found == null ? (null, Error("promocode_not_found", $"Промокод {code.Trim()} не найден")) : (found, null);
        }

        /// <summary>
        /// A promo code's percent of the goods, in whole roubles.
        /// </summary>
        private static decimal Change(CartState.Totals totals, JObject promo) =>
            promo == null ? 0 : Math.Floor(totals.Sum * promo.Value<decimal>("percent") / 100);

        private static int Points(AccountState.Account account) => (int)(account?.Card?.Points.Values.Sum() ?? 0);

        private static IResult Error(string code, string message) =>
            Routes.Json(new BaseCheckoutResponseDto { Error = code, Message = message }, 400);
    }
}
