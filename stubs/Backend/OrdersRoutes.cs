// Stand-in for the online shop's order service (under /ecom): the signed-in shopper's orders, newest
// first and paged, one order, the reasons an order may be cancelled for, the cancellation (refused
// once the shop no longer lets the order be cancelled) and the shopper's "I have arrived" for an
// order ready for pickup (by car: with one of his cars). Each call needs an L80 token.
using Lanmerio.Common.Profile.Orders.Dto;
using Lanmerio.Common.Profile.Orders.Enums;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    internal static class OrdersRoutes
    {
        private const string Base = StoreRoutes.Base + "/orders";

        public static void Map(WebApplication app)
        {
            // The account's orders with those it made at checkout (PaymentRoutes), newest first.
            app.MapGet(Base, (HttpRequest request, AccountState accounts, ShopState shop, CartState cart) =>
            {
                var account = accounts.AccountOf(request.Headers.Authorization.ToString());
                if (account?.Phone == null)
                    return Results.Unauthorized();
                var page = int.TryParse(request.Query["page"], out var p) && p > 0 ? p : 1;
                var size = int.TryParse(request.Query["page_size"], out var s) && s > 0 ? s : 20;
                var orders = OrdersState.Of(shop).Orders.GetValueOrDefault(account.Phone, new List<OrderDto>());
                lock (orders)
                    return Routes.Json(new { orders = orders.Select(o => JObject.FromObject(o)).Concat(PaymentRoutes.OrdersOf(cart, account))
                        .OrderByDescending(o => (DateTime)o["created_at"]).Skip((page - 1) * size).Take(size).ToList() });
            });

            app.MapGet(Base + "/cancellation-reasons", (HttpRequest request, AccountState accounts, ShopState shop) =>
                accounts.AccountOf(request.Headers.Authorization.ToString()) == null
                    ? Results.Unauthorized()
                    : Routes.Json(new PossibleOrderCancellationReasonsDto { Reasons = OrdersState.Of(shop).Reasons }));

            app.MapGet(Base + "/{orderId:int}", (HttpRequest request, int orderId, AccountState accounts, ShopState shop, CartState cart) =>
                PaymentRoutes.DetailsOf(cart, orderId.ToString(), accounts.AccountOf(request.Headers.Authorization.ToString())) is { } made
                    ? Routes.Json(made)
                    : WithOrder(request, orderId, accounts, shop, order => Routes.Json(new OrderApiDto { Order = order })));

            app.MapPost(Base + "/{orderId:int}/cancel", async (HttpRequest request, int orderId, AccountState accounts, ShopState shop) =>
            {
                var body = await Routes.Body<CancelOrderRequestDto>(request) ?? new CancelOrderRequestDto();
                var state = OrdersState.Of(shop);
                return WithOrder(request, orderId, accounts, shop, order =>
                {
                    var reason = state.Reasons.FirstOrDefault(r => r.Id == body.ReasonId);
                    if (!order.IsCancellationPossible)
                        return Refused("Заказ уже нельзя отменить", 409);
                    if (reason == null)
                        return Refused("Укажите причину отмены");
                    if (reason.IsCommentaryObligatory && string.IsNullOrWhiteSpace(body.Commentary))
                        return Refused("Опишите причину отмены");
                    var paidOnline = !order.AwaitingPayment && order.Payments?.FirstOrDefault()?.PaymentMethod == PaymentMethod.Online;
                    order.CustomerStatus = CustomerStatus.Canceled;
                    order.IsCancellationPossible = false;
                    order.AwaitingPayment = false;
                    state.Cancellations[orderId] = body;
                    return Routes.Json(new CancelOrderResponseDto { GotRefund = paidOnline });
                });
            });

            app.MapPost(Base + "/{orderId:int}/arrival", async (HttpRequest request, int orderId, AccountState accounts, ShopState shop) =>
            {
                var body = await Routes.Body<OrderArrivalRequestDto>(request) ?? new OrderArrivalRequestDto();
                var phone = accounts.AccountOf(request.Headers.Authorization.ToString())?.Phone;
                return WithOrder(request, orderId, accounts, shop, order =>
                {
                    var method = order.Deliveries?.FirstOrDefault()?.DeliveryMethod;
                    if (order.CustomerStatus != CustomerStatus.Ready || (method != DeliveryMethod.BySelf && method != DeliveryMethod.Drive))
                        return Refused("Заказ ещё не готов к выдаче");
                    var cars = CarsState.Of(shop).Cars.GetValueOrDefault(phone, new List<Lanmerio.Common.Ecom.DTO.CarDto>());
                    if (method == DeliveryMethod.Drive && cars.All(c => c.Id != body.CarId))
                        return Refused("Укажите автомобиль, к которому принести заказ");
                    OrdersState.Of(shop).Arrivals[orderId] = method == DeliveryMethod.Drive ? body.CarId : null;
                    return Routes.Json(new OrderApiDto { Order = order });
                });
            });
        }

        /// <summary>
        /// Runs the answer over the token's own order (its orders are locked meanwhile): 401 without
        /// an L80 token, 404 for an order that is not his.
        /// </summary>
        private static IResult WithOrder(HttpRequest request, int orderId, AccountState accounts, ShopState shop, Func<OrderDto, IResult> answer)
        {
            var phone = accounts.AccountOf(request.Headers.Authorization.ToString())?.Phone;
            if (phone == null)
                return Results.Unauthorized();
            var state = OrdersState.Of(shop);
            var orders = state.Orders.GetValueOrDefault(phone, new List<OrderDto>());
            lock (orders)
            {
                var order = state.Find(phone, orderId);
                return order == null ? Refused("Заказ не найден", 404) : answer(order);
            }
        }

        private static IResult Refused(string message, int status = 400) => Routes.Json(new { message }, status);
    }
}
