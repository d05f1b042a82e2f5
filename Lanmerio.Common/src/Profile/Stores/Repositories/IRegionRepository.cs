/*
 * Gives the regions for the store list, from memory when present, with failures returned as a
 * DomainError; ClearCacheAsync makes the next call fetch again.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Profile.Stores.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    public interface IRegionRepository
    {
        Task<Result<List<RegionModel>, DomainError>> FromCacheOrApiAsync();

        Task ClearCacheAsync();
    }
}
