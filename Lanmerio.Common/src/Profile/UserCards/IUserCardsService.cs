using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.UserCards
{
    /// <summary>
    /// The signed-in user's saved payment cards.
    /// </summary>
    public interface IUserCardsService
    {
        Task<Result<List<CardModel>, DomainError>> GetCards();

        /// <summary>
        /// The payment page that registers a new card, then redirects to callbackUrl.
        /// </summary>
        Task<Result<string, DomainError>> AddCardUrl(string callbackUrl);

        /// <summary>
        /// Gives the cards left after the removal.
        /// </summary>
        Task<Result<List<CardModel>, DomainError>> RemoveCard(int id);
    }
}
