using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Recommendations.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Recommendations
{
    public interface IRecommendationService
    {
        /// <summary>
        /// The recommended products of the algorithm's store, in the service's order.
        /// </summary>
        Task<Result<Product[], DomainError>> Get(RecommendationAlgorithm algorithm);
    }
}
