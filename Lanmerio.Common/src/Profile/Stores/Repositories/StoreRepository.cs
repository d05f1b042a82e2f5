/*
 * Reads the store directory through IStoreDirectoryApi in three ways: one store by id, one by
 * external id, and a search by text, optional location and the filter currently held by
 * IFullStoreFilterService. All three go through Cached. Cached looks the key up in the shared
 * StoresMemoryCache, calls the API on a miss and stores only successful results. Replies become
 * FullStoreModel for details and FullStoreListModel for search rows and for the external-id
 * lookup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.Stores.Models;
using Lanmerio.Common.Profile.Stores.Services;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    /// <summary>
    /// The stores of the directory: a store's details, and searches narrowed by the store list's
    /// applied filter; each answer is kept in memory until the cache is cleared.
    /// </summary>
    public class StoreRepository : IStoreRepository
    {
        /// <summary>
        /// Every key built here starts with this prefix, and ClearCacheAsync passes this same
        /// prefix to the cache's Remove.
        /// </summary>
        private const string Prefix = "stores:";
        private readonly IStoreDirectoryApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IFullStoreFilterService _filterService;
        private readonly StoresMemoryCache _cache;

        public StoreRepository(IStoreDirectoryApi api, IRequestExecutor requestExecutor, IFullStoreFilterService filterService, StoresMemoryCache cache)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _filterService = filterService;
            _cache = cache;
        }

        public Task<Result<FullStoreModel, DomainError>> FromCacheOrApiAsync(int storeId) =>
            Cached(Prefix + "id:" + storeId, async () =>
                (await _requestExecutor.Execute(t => _api.Store(storeId, t)).ConfigureAwait(false))
                .Map(ToModel, err => err.ToBaseDomainError()));

        public Task<Result<List<FullStoreListModel>, DomainError>> FromCacheOrApiAsync(string query, Location location = null)
        {
            // Read at call time, so a search uses the region, type and services set at that
            // moment, including service edits that were never applied.
            var filter = _filterService.Filter;
            // A null StoreType and StoreType.None both mean no type constraint; any other value is
            // sent as its enum name in lower case.
            var type = filter.StoreType is null or StoreType.None ? null : filter.StoreType.ToString().ToLowerInvariant();
            // Copied once so the key and the request are built from the same list.
            var services = filter.ServiceIds.ToList();
            // Every input that changes the request is part of the key. For example, query park, no
            // location, region 5, no type and services 3 and 7 give stores:search:park|||5||3,7. A
            // null query and an empty one give the same key, while the same services in another
            // order give a different key.
            var key = $"{Prefix}search:{query}|{location?.Latitude}|{location?.Longitude}|{filter.RegionId}|{type}|{string.Join(",", services)}";
            return Cached(key, async () =>
                (await _requestExecutor.Execute(t => _api.Stores(query ?? string.Empty, location?.Latitude, location?.Longitude,
                    filter.RegionId, type, services, t)).ConfigureAwait(false))
                .Map(dtos => (dtos ?? new List<FullStoreDto>()).Select(ToListModel).ToList(), err => err.ToBaseDomainError()));
        }

        public Task<Result<FullStoreListModel, DomainError>> FromCacheOrApiByExternalIdAsync(int externalId) =>
            Cached(Prefix + "external:" + externalId, async () =>
                (await _requestExecutor.Execute(t => _api.StoreByExternalId(externalId, t)).ConfigureAwait(false))
                .Map(ToListModel, err => err.ToBaseDomainError()));

        public Task ClearCacheAsync() => _cache.Remove(Prefix);

        /// <summary>
        /// A failed load is returned without being stored, so the same key loads again next time.
        /// Two overlapping calls with one key both miss and both call load.
        /// </summary>
        private async Task<Result<T, DomainError>> Cached<T>(string key, System.Func<Task<Result<T, DomainError>>> load)
        {
            if (_cache.TryGet<T>(key, out var cached))
            {
                return Result.Success<T, DomainError>(cached);
            }
            var result = await load().ConfigureAwait(false);
            if (result.IsSuccess)
            {
                _cache.Set(key, result.Value);
            }
            return result;
        }

        /// <summary>
        /// Search rows keep only what a list shows; format, description, phone, transport and
        /// services are dropped.
        /// </summary>
        private static FullStoreListModel ToListModel(FullStoreDto dto) => new FullStoreListModel
        {
            Id = dto.Id,
            ExternalId = dto.ExternalId,
            Name = dto.Name,
            Address = dto.Address,
            Schedule = dto.Schedule,
            Latitude = dto.Latitude,
            Longitude = dto.Longitude,
            Distance = dto.Distance
        };

        /// <summary>
        /// ExternalId and Distance are not copied here. Services go through
        /// StoreServiceRepository.ToModel, and a missing services list becomes empty.
        /// </summary>
        private static FullStoreModel ToModel(FullStoreDto dto) => new FullStoreModel
        {
            Id = dto.Id,
            Name = dto.Name,
            StoreFormat = dto.StoreFormat,
            Address = dto.Address,
            Schedule = dto.Schedule,
            Description = dto.Description,
            Phone = dto.Phone,
            PublicTransport = dto.PublicTransport,
            Latitude = dto.Latitude,
            Longitude = dto.Longitude,
            Services = (dto.Services ?? new List<FullStoreServiceDto>()).Select(StoreServiceRepository.ToModel).ToList()
        };
    }
}
