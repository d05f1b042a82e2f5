// Stand-in for the online shop's order service data: each account's orders (by phone), the reasons
// an order may be cancelled for, and what the shoppers told the shop (cancellations with their
// reason, arrivals at the pickup point with the car). Seeded from seed.json's "orders" section.
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Lanmerio.Common.Profile.Orders.Dto;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Backend
{
    public sealed class OrdersState
    {
        private static readonly ConditionalWeakTable<ShopState, OrdersState> Table = new ConditionalWeakTable<ShopState, OrdersState>();

        private readonly JObject _seed;

        private OrdersState(JObject seed)
        {
            _seed = seed;
            Reasons = seed["cancellationReasons"].ToObject<List<CancellationReasonDto>>();
            Reset();
        }

        public List<CancellationReasonDto> Reasons { get; }

        /// <summary>
        /// Each account's orders, by phone.
        /// </summary>
        public ConcurrentDictionary<string, List<OrderDto>> Orders { get; } = new ConcurrentDictionary<string, List<OrderDto>>();

        /// <summary>
        /// Cancelled orders, by id: the reason chosen and the shopper's comment.
        /// </summary>
        public ConcurrentDictionary<int, CancelOrderRequestDto> Cancellations { get; } = new ConcurrentDictionary<int, CancelOrderRequestDto>();

        /// <summary>
        /// Orders whose shopper said he has come for them, by id: the car he came by (null when on
        /// foot, at the pickup point).
        /// </summary>
        public ConcurrentDictionary<int, int?> Arrivals { get; } = new ConcurrentDictionary<int, int?>();

        /// <summary>
        /// The server's state of one server.
        /// </summary>
        public static OrdersState Of(ShopState shop) => Table.GetValue(shop, s => new OrdersState((JObject)s.Seed["orders"]));

        /// <summary>
        /// The orders as seeded, nothing cancelled or reported yet.
        /// </summary>
        public void Reset()
        {
            foreach (var user in (JObject)_seed["users"])
                Orders[user.Key] = user.Value.ToObject<List<OrderDto>>();
            Cancellations.Clear();
            Arrivals.Clear();
        }

        public OrderDto Find(string phone, int id) =>
            Orders.TryGetValue(phone, out var orders) ? orders.FirstOrDefault(o => o.Id == id) : null;
    }
}
