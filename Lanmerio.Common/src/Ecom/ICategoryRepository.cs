using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom
{
    public interface ICategoryRepository
    {
        /// <summary>
        /// The categories under the given code, each with its sub-categories in Items.
        /// </summary>
        Task<Result<List<Category>, DomainError>> GetCategoriesTree(string categoryCode, bool showHidden);
    }
}
