/*
 * Loads category trees from the shop API through the request executor and maps each DTO to a
 * Category recursively. An empty or null code picks the top categories, and any other code picks
 * that category's subtree. A null list at any level becomes an empty one, and transport errors
 * become domain errors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom
{
    /// <summary>
    /// The catalog tree of the active store: the top categories, or the subtree of one category.
    /// </summary>
    public class CategoryRepository : ICategoryRepository
    {
        private readonly IEcomApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly IEcomContext _ecomContext;

        public CategoryRepository(IEcomApi api, IRequestExecutor requestExecutor, IEcomContext ecomContext)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _ecomContext = ecomContext;
        }

        public async Task<Result<List<Category>, DomainError>> GetCategoriesTree(string categoryCode, bool showHidden)
        {
            // With no active store the request is sent for store 0.
            var storeId = _ecomContext.ActiveStore?.Id ?? 0;
            // False passes null instead of the string "false", so only a true flag is sent as a
            // value.
            var hidden = showHidden ? "true" : null;
            var result = await _requestExecutor.Execute(t => string.IsNullOrEmpty(categoryCode)
                    ? _api.TopCategories(storeId, showHidden: hidden, cancellationToken: t)
                    : _api.Categories(storeId, categoryCode, hidden, cancellationToken: t))
                .ConfigureAwait(false);
            return result.Map(dtos => (dtos ?? new List<CategoryDto>()).Select(d => ToCategory(d)).ToList(), err => err.ToBaseDomainError());
        }

        /// <summary>
        /// Type is not set, so every mapped category keeps CategoryType.Default; the recursion goes
        /// as deep as the server's tree.
        /// </summary>
        private static Category ToCategory(CategoryDto dto) => new Category
        {
            Id = dto.Id,
            Code = dto.Code,
            Name = dto.Name,
            Items = (dto.Items ?? new List<CategoryDto>()).Select(d => ToCategory(d)).ToList()
        };
    }
}
