/*
 * Asks the store service for stores at an address's coordinate and keeps those that offer any
 * delivery kind, in the order returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.Address.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    /// <summary>
    /// The stores that deliver to an address: the server's stores for its point, nearest first,
    /// that offer delivery or express delivery.
    /// </summary>
    public class AvailableDeliveryStoresFinder
    {
        private readonly IStoreService _storeService;

        public AvailableDeliveryStoresFinder(IStoreService storeService)
        {
            _storeService = storeService;
        }

        public async Task<Result<List<Store>, DomainError>> FindAllStores(DeliveryAddress address)
        {
            // Without an address or coordinate no request is made, and the same NoStoreForDelivery
            // error is returned as for an empty result.
            if (address?.Coordinate == null)
            {
                return Result.Failure<List<Store>, DomainError>(new NoStoreForDelivery());
            }

            var stores = await _storeService.Stores(address.Coordinate.Lat, address.Coordinate.Lon);
            if (stores.IsFailure)
            {
                return Result.Failure<List<Store>, DomainError>(stores.Error);
            }

            var delivering = stores.Value.Where(s => s.HasDelivery || s.HasExpressDelivery).ToList();
            // A success therefore always holds at least one store.
            return delivering.Any()
                ? Result.Success<List<Store>, DomainError>(delivering)
                : Result.Failure<List<Store>, DomainError>(new NoStoreForDelivery());
        }
    }
}
