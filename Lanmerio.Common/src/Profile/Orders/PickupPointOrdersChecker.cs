/*
 * Reads one page of 20 orders, keeps the ready self-pickup and car pickup ones, and groups them by
 * store; a failed request returns an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Common.Profile.Orders.Models;
using Lanmerio.Common.Profile.Orders.Services;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// Finds the user's self-pickup orders that are ready to be collected, grouped by store.
    /// </summary>
    public class PickupPointOrdersChecker
    {
        private const int PageSize = 20;

        private readonly IOrdersService _ordersService;

        public PickupPointOrdersChecker(IOrdersService ordersService)
        {
            _ordersService = ordersService;
        }

        public async Task<List<List<OrderListModel>>> GetReadyOrdersByStore()
        {
            var result = await _ordersService.GetOrdersAsync(0, PageSize);
            if (result.IsFailure)
            {
                return new List<List<OrderListModel>>();
            }

            // The key is the store address, else its name, else an empty string. Groups keep
            // first-appearance order: ready orders at addresses A, B, A give [[A1, A2], [B]].
            return result.Value
                .Where(o => o.Status == CustomerStatus.Ready
                            && (o.DeliveryMethod == DeliveryMethod.BySelf || o.DeliveryMethod == DeliveryMethod.Drive))
                .GroupBy(o => o.StoreAddress ?? o.StoreName ?? string.Empty)
                .Select(g => g.ToList())
                .ToList();
        }
    }
}
