using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Profile.Stores.Models;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    public interface IStoreRepository
    {
        Task<Result<FullStoreModel, DomainError>> FromCacheOrApiAsync(int storeId);

        /// <summary>
        /// Stores whose name or address contains the query; with a location, nearest first.
        /// </summary>
        Task<Result<List<FullStoreListModel>, DomainError>> FromCacheOrApiAsync(string query, Location location = null);

        Task<Result<FullStoreListModel, DomainError>> FromCacheOrApiByExternalIdAsync(int externalId);

        Task ClearCacheAsync();
    }
}
