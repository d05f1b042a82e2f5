/*
 * Fetches the list of store services from IStoreDirectoryApi, maps each DTO with ToModel and keeps
 * the list in the shared StoresMemoryCache under one key. FromCacheAsync reads the cache first and
 * calls the API only on a miss. Only a successful list is stored, so a failed load is retried on
 * the next call, and ClearCacheAsync removes only this entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.Stores.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    /// <summary>
    /// The services a store can offer, loaded once and kept in memory until the cache is cleared.
    /// </summary>
    public class StoreServiceRepository : IStoreServiceRepository
    {
        /// <summary>
        /// Different from the region key and from the stores prefix, so each can be cleared on its
        /// own.
        /// </summary>
        private const string Key = "store-services";
        private readonly IStoreDirectoryApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly StoresMemoryCache _cache;

        public StoreServiceRepository(IStoreDirectoryApi api, IRequestExecutor requestExecutor, StoresMemoryCache cache)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _cache = cache;
        }

        public async Task<Result<List<FullStoreServiceModel>, DomainError>> FromCacheAsync()
        {
            if (_cache.TryGet<List<FullStoreServiceModel>>(Key, out var cached))
            {
                return Result.Success<List<FullStoreServiceModel>, DomainError>(cached);
            }
            var result = (await _requestExecutor.Execute(t => _api.Services(t)).ConfigureAwait(false))
                .Map(dtos => (dtos ?? new List<FullStoreServiceDto>()).Select(ToModel).ToList(), err => err.ToBaseDomainError());
            if (result.IsSuccess)
            {
                _cache.Set(Key, result.Value);
            }
            return result;
        }

        public Task ClearCacheAsync() => _cache.Remove(Key);

        /// <summary>
        /// Internal so that StoreRepository maps a store's own services the same way; it copies id,
        /// name and icon unchanged.
        /// </summary>
        internal static FullStoreServiceModel ToModel(FullStoreServiceDto dto) =>
            new FullStoreServiceModel { Id = dto.Id, Name = dto.Name, Icon = dto.Icon };
    }
}
