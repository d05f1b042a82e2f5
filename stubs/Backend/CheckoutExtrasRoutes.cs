// Stand-in for the parts of the shop's checkout service (under /ecom) the other files leave out: the
// cart's lines the store has less of than the cart holds (the cart itself lists a product while any is
// in stock), which checkout reports by their gima ids; the cancellation of an order made at checkout
// (the orders service's cancel, for those orders), with one of the service's reasons, refused once the
// order is cancelled or paid; the points an order pays with (at most half of the goods and what the
// card has), taken from the card; and the informer texts of the loyalty mechanic checkout offers
// (seed.json's "checkoutInformers"). Needs an L80 token.
using System.Text.RegularExpressions;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Profile.Orders.Dto;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class CheckoutExtrasRoutes
    {
        private static readonly Regex Cancel = new Regex("^" + StoreRoutes.Base + "/orders/(\\d+)/cancel$");

        public static void Map(WebApplication app)
        {
            var accounts = app.Services.GetRequiredService<AccountState>();
            var state = app.Services.GetRequiredService<CartState>();
            var shop = app.Services.GetRequiredService<ShopState>();

            // Runs before the orders service's own cancel, which knows only its seeded orders.
            app.Use(async (context, next) =>
            {
                var match = Cancel.Match(context.Request.Path.Value ?? "");
                if (!HttpMethods.IsPost(context.Request.Method) || !match.Success || !state.Orders.TryGetValue(match.Groups[1].Value, out var order))
                {
                    await next();
                    return;
                }
                var account = accounts.AccountOf(context.Request.Headers.Authorization.ToString());
                var body = await Routes.Body<CancelOrderRequestDto>(context.Request) ?? new CancelOrderRequestDto();
                var reason = OrdersState.Of(shop).Reasons.FirstOrDefault(r => r.Id == body.ReasonId);
                IResult answer;
                if (account == null || order.Account != account)
                    answer = Routes.Json(new { message = "Заказ не найден" }, 404);
                else if (order.Cancelled || order.Confirmed)
                    answer = Routes.Json(new { message = "Заказ уже нельзя отменить" }, 409);
                else if (reason == null)
                    answer = Routes.Json(new { message = "Укажите причину отмены" }, 400);
                else if (reason.IsCommentaryObligatory && string.IsNullOrWhiteSpace(body.Commentary))
                    answer = Routes.Json(new { message = "Опишите причину отмены" }, 400);
                else
                {
                    order.Cancelled = true;
                    OrdersState.Of(shop).Cancellations[int.Parse(order.Id)] = body;
                    answer = Routes.Json(new CancelOrderResponseDto { GotRefund = false });
                }
                await answer.ExecuteAsync(context);
            });
        }

        /// <summary>
        /// The cart's lines the store has less of than the line's quantity, as checkout reports them:
        /// one error with their gima ids; none when the store has all.
        /// </summary>
        internal static JArray Unavailable(CartState state, CartState.Shopper shopper)
        {
            List<CartState.Line> lines;
            lock (shopper)
                lines = shopper.Lines.ToList();
            var ids = lines.Select(l => (Line: l, Product: state.Product(l.OfferId))).Where(x => x.Product != null && (x.Product.Stock?.Qty ?? 0) < x.Line.Count)
                .Select(x => x.Product.GimaId).ToList();
            return ids.Count == 0 ? new JArray() : new JArray(new JObject { ["data"] = new JArray(ids) });
        }
    
        /// <summary>
        /// The points the order pays with, checked against what checkout offers (the card's points,
        /// at most half of the goods) and taken from the card: the card's kinds of points in turn.
        /// </summary>
        internal static (decimal Used, IResult Error) UsePoints(CartState state, AccountState.Account account, CartState.Shopper shopper, JObject receive)
        {
            var used = receive.Value<int?>("used_points") ?? 0;
            if (used <= 0)
                return (0, null);
            var card = account?.Card;
            if (card == null)
                return (0, Routes.Json(new BaseCheckoutResponseDto { Error = "no_points_payment", Message = "Баллы нельзя списать без карты" }, 400));
            lock (card)
            {
                var available = Math.Min(card.Points.Values.Sum(), Math.Floor(state.TotalsOf(shopper).Sum / 2));
                if (used > available)
                    return (0, Routes.Json(new BaseCheckoutResponseDto { Error = "no_points_payment", Message = $"Списать можно не более {available:0} баллов" }, 400));
                decimal left = used;
                foreach (var kind in card.Points.Keys.ToList())
                {
                    var taken = Math.Min(left, card.Points[kind]);
                    card.Points[kind] -= taken;
                    left -= taken;
                }
            }
            return (used, null);
        }

        /// <summary>
        /// The loyalty mechanic checkout offers, with the informer texts shown beside it.
        /// </summary>
        internal static JObject Segment(ShopState shop, int mechanic)
        {
            var content = (JObject)(shop.Seed["checkoutInformers"]?.DeepClone() ?? new JObject());
            content["active_mechanic_id"] = mechanic;
            return content;
        }
    }
}
