/*
 * Loads the regions from IStoreApi through the request executor, maps each to a RegionModel and
 * keeps the list in the shared StoresMemoryCache under one fixed key. Each call reads the cache
 * first and calls the API only on a miss. Only a successful list is stored, so a failed load is
 * tried again on the next call. ClearCacheAsync removes just that one entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.Stores.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    /// <summary>
    /// The regions the store list can be narrowed to: the shop's regions, kept in memory until the
    /// cache is cleared.
    /// </summary>
    public class RegionRepository : IRegionRepository
    {
        /// <summary>
        /// Different from the other repositories' keys, so clearing the regions leaves the rest of
        /// the shared cache in place.
        /// </summary>
        private const string Key = "store-regions";
        private readonly IStoreApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly StoresMemoryCache _cache;

        public RegionRepository(IStoreApi api, IRequestExecutor requestExecutor, StoresMemoryCache cache)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _cache = cache;
        }

        public async Task<Result<List<RegionModel>, DomainError>> FromCacheOrApiAsync()
        {
            if (_cache.TryGet<List<RegionModel>>(Key, out var cached))
            {
                return Result.Success<List<RegionModel>, DomainError>(cached);
            }
            // A null reply maps to an empty list, which counts as a success and is cached. Id is
            // cast to int, and FiasId is kept as its string form.
            var result = (await _requestExecutor.Execute(t => _api.Regions(null, t)).ConfigureAwait(false))
                .Map(dto => (dto?.Regions ?? Enumerable.Empty<RegionBundleDto>())
                    .Select(r => new RegionModel { Id = (int)r.Id, Name = r.Name, RegionFias = r.FiasId.ToString() }).ToList(),
                    err => err.ToBaseDomainError());
            if (result.IsSuccess)
            {
                _cache.Set(Key, result.Value);
            }
            return result;
        }

        public Task ClearCacheAsync() => _cache.Remove(Key);
    }
}
