/*
 * Caches the top category tree for one store. A call returns the cached list while the active
 * store id is unchanged and no refresh is forced. Otherwise it reloads from the repository and
 * caches only a successful result, so a failure is returned but leaves the old cache in place.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom
{
    public class CategoryManager : ICategoryManager
    {
        private readonly ICategoryRepository _repository;
        private readonly IEcomContext _ecomContext;
        private List<Category> _cached;
        private int? _cachedStoreId;

        public CategoryManager(ICategoryRepository repository, IEcomContext ecomContext)
        {
            _repository = repository;
            _ecomContext = ecomContext;
        }

        public async Task<Result<List<Category>, DomainError>> GetTopCategories(bool forceRefresh = false)
        {
            // Null when no store is active; a null id still matches a cache taken with no store.
            var storeId = _ecomContext.ActiveStore?.Id;
            if (!forceRefresh && _cached != null && _cachedStoreId == storeId)
            {
                return Result.Success<List<Category>, DomainError>(_cached);
            }

            // A null code asks the repository for the top categories, and false keeps hidden ones
            // out.
            var result = await _repository.GetCategoriesTree(null, false).ConfigureAwait(false);
            if (result.IsSuccess)
            {
                _cached = result.Value;
                _cachedStoreId = storeId;
            }
            return result;
        }
    }
}
