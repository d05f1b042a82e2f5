/*
 * Fetches regions and stores from IStoreApi through IRequestExecutor and turns the DTOs into City
 * and Store models, mapping every transport error to a DomainError. Cities is the base call.
 * Stores and CurrentStore fetch the city list first so each shop can be given its City, and they
 * fail with the cities' error before any shop request is made. CurrentStore, SetCurrentStore and
 * ReceiveMethods go through ExecuteWithToken at TokenLevel.L80, while Cities and Stores send no
 * token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Address.DTO;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Address
{
    /// <summary>
    /// Regions, stores and the user's current store through IStoreApi. Stores are placed in the
    /// city whose ecom id is their region id.
    /// </summary>
    public class StoreService : IStoreService
    {
        private readonly IStoreApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IUserContext _userContext;
        private readonly IEcomContext _ecomContext;
        private readonly IDeviceService _deviceService;
        private readonly ILogService _logService;

        public StoreService(IStoreApi api, IRequestExecutor requestExecutor, IUserContext userContext,
                            IEcomContext ecomContext, IDeviceService deviceService, ILogService logService)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _userContext = userContext;
            _ecomContext = ecomContext;
            _deviceService = deviceService;
            _logService = logService;
        }

        /// <summary>
        /// The regions request carries the app version, build number and OS version from the device
        /// service; each region bundle becomes one City, in server order.
        /// </summary>
        public async Task<Result<IEnumerable<City>, DomainError>> Cities()
        {
            var response = await _requestExecutor.Execute(ct => _api.Regions(_deviceService.AppVersionBuildNumberAndOSVersion, ct))
                .ConfigureAwait(false);
            return response.Map(dto => dto.Regions.Select(ToCity), error => error.ToBaseDomainError());
        }

        /// <summary>
        /// The two requests run in sequence, cities then shops, so a shop list is never returned
        /// without its cities.
        /// </summary>
        public async Task<Result<IEnumerable<Store>, DomainError>> Stores(double? lat = null, double? lon = null)
        {
            var cities = await Cities().ConfigureAwait(false);
            if (cities.IsFailure)
            {
                return Result.Failure<IEnumerable<Store>, DomainError>(cities.Error);
            }

            // The geo request needs both coordinates; with only one of them the plain shop list is
            // requested.
            var response = lat.HasValue && lon.HasValue
                ? await _requestExecutor.Execute(ct => _api.ShopsGeo(lat, lon, ct)).ConfigureAwait(false)
                : await _requestExecutor.Execute(ct => _api.Shops(null, null, ct)).ConfigureAwait(false);
            // Materialized once so that ToStore does not enumerate the city sequence again for
            // every shop; the store list is also materialized before it is returned.
            var cityList = cities.Value.ToList();
            return response.Map(dto => dto.Shops.Select(shop => ToStore(shop, cityList)).ToList().AsEnumerable(),
                                error => error.ToBaseDomainError());
        }

        public async Task<Result<Store, DomainError>> CurrentStore()
        {
            // A guest has no server-side current store, so one is picked from the full list.
            if (!_userContext.Authorized)
            {
                var stores = await Stores().ConfigureAwait(false);
                if (stores.IsFailure)
                {
                    return Result.Failure<Store, DomainError>(stores.Error);
                }

                // Preference order is the default store of the default city, then any city's
                // default store, then the first store; for an empty list all three are null and a
                // NoDataError is returned.
                var store = stores.Value.FirstOrDefault(s => s.IsDefaultInCity && s.City.IsDefault)
                            ?? stores.Value.FirstOrDefault(s => s.IsDefaultInCity)
                            ?? stores.Value.FirstOrDefault();
                return store == null
                    ? Result.Failure<Store, DomainError>(new NoDataError { Message = "Нет магазинов" })
                    : Result.Success<Store, DomainError>(store);
            }

            // Fetched before the token request, so a cities failure is returned without contacting
            // the current-store endpoint.
            var cities = await Cities().ConfigureAwait(false);
            if (cities.IsFailure)
            {
                return Result.Failure<Store, DomainError>(cities.Error);
            }

            var response = await _requestExecutor.ExecuteWithToken((ct, token) => _api.CurrentOrDefault(token.Token, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            var cityList = cities.Value.ToList();
            return response.Map(dto => ToStore(dto.Shop, cityList), error => error.ToBaseDomainError());
        }

        public async Task<Result<bool, DomainError>> SetCurrentStore(int storeId, ReceivingMethod receivingMethod)
        {
            // The third request field is left null, and the receiving method is sent as its
            // integer value.
            var request = new SetShopRequest(storeId, (int)receivingMethod, null);
            var response = await _requestExecutor.ExecuteWithToken((ct, token) => _api.SetCurrentShop(token.Token, request, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            // Success carries the server's flag saying whether the basket changed.
            return response.Map(dto => dto.BasketChanged, error => error.ToBaseDomainError());
        }

        public async Task<Result<ReceiveMethodsResponseDTO, DomainError>> ReceiveMethods(List<string> include)
        {
            // The coordinate comes from the ecom context's delivery address; with no address both
            // lat and lon are sent as null. A null include list is sent as an empty one.
            var coordinate = _ecomContext.DeliveryAddress?.Coordinate;
            var body = new ReceiveMethodsRequestDTO { Include = include ?? new List<string>() };
            var response = await _requestExecutor.ExecuteWithToken(
                    (ct, token) => _api.GetReceiveMethods(token.Token, coordinate?.Lat, coordinate?.Lon, body, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            return response.Map(dto => dto, error => error.ToBaseDomainError());
        }

        private Store ToStore(ShopDto shop, List<City> cities)
        {
            // A shop whose region id matches no city's EcomId falls back to the default city, then
            // to the first city; with an empty city list the city is null.
            var city = cities.FirstOrDefault(c => c.EcomId == shop.RegionId)
                       ?? cities.FirstOrDefault(c => c.IsDefault)
                       ?? cities.FirstOrDefault();
            return shop.ToStoreModel(city, _logService);
        }

        /// <summary>
        /// FIAS ids are kept as strings for the city and for every child region; a missing child
        /// list becomes an empty list, so ChildFiasIds is never null here.
        /// </summary>
        private static City ToCity(RegionBundleDto dto) =>
            new City(dto.Id,
                     dto.FiasId.ToString(),
                     dto.Name,
                     dto.Default,
                     dto.childRegions?.Select(r => r.FiasId.ToString()).ToList() ?? new List<string>(),
                     dto.InLoyalty);
    }
}
