using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom
{
    public interface ICategoryManager
    {
        /// <summary>
        /// The top categories of the active store, kept until the store changes.
        /// </summary>
        Task<Result<List<Category>, DomainError>> GetTopCategories(bool forceRefresh = false);
    }
}
