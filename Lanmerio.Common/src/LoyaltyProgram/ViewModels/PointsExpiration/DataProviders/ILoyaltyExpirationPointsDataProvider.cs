/*
 * Declares an asynchronous source of points-expiration history as feed item view models, giving a
 * domain error instead of throwing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration.DataProviders
{
    public interface ILoyaltyExpirationPointsDataProvider
    {
        Task<Result<IEnumerable<FeedItemViewModel>, DomainError>> GetHistoryAsync();
    }
}
