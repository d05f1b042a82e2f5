/*
 * Gives the store services, from memory or loaded on a miss, with failures returned as a
 * DomainError; ClearCacheAsync forces a fresh load.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Profile.Stores.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    public interface IStoreServiceRepository
    {
        Task<Result<List<FullStoreServiceModel>, DomainError>> FromCacheAsync();

        Task ClearCacheAsync();
    }
}
