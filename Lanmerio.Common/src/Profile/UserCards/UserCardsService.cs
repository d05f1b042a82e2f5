/*
 * Wraps the card API calls for the signed-in user. Each call runs through the request executor,
 * which passes its own argument t into the API method. The reply is then mapped: a success DTO
 * becomes a model or a URL, and a failure becomes a DomainError. The add and remove requests are
 * keyed by a reference built from the profile's account id and the current UTC timestamp, joined
 * by a caret.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Profile;
using Lanmerio.Common.Profile.UserCards.DTO;
using DomainError = Lanmerio.Common.Base.Errors.Domain.DomainError;
using ServiceError = Lanmerio.Common.Base.Errors.Service.ServiceError;

namespace Lanmerio.Common.Profile.UserCards
{
    public class UserCardsService : IUserCardsService
    {
        private readonly IUserCardsApi _api;
        private readonly IRequestExecutor _requestExecutor;
        /// <summary>
        /// Read afresh inside every request, so each call uses the profile that is current when it
        /// runs.
        /// </summary>
        private readonly IUserContext _userContext;


        public UserCardsService(IUserCardsApi api, IUserContext userContext, IRequestExecutor requestExecutor)
        {
            _api = api;
            _userContext = userContext;
            _requestExecutor = requestExecutor;
        }
        
        public async Task<Result<List<CardModel>, DomainError>> GetCards()
        {
            // The account id is sent as the path or query token for the card list.
            return (await _requestExecutor
                    .Execute(t => _api.Tokens(_userContext.Profile.MagentoAccountId.ToString(), t))
                    .ConfigureAwait(false))
                .Map(dto => dto.ToModel(),
                    err => err.ToBaseDomainError());
        }

        /// <summary>
        /// Requests a one-time payment page address that registers a new card and then redirects to
        /// callbackUrl.
        /// </summary>
        public async Task<Result<string, DomainError>> AddCardUrl(string callbackUrl)
        {
            // The K specifier writes Z for a UTC DateTime, so SignedDateTime ends in Z. RefNumber
            // and SignedDateTime each read the clock separately.
            var request = new CreateTokenRequestDto
            {
                RefNumber = $"{_userContext.Profile.MagentoAccountId}^{DateTime.UtcNow.ToTimestamp()}",
                TransactionType = "token",
                SignedDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssK"),
                CallbackUrl = callbackUrl
            };

            // On success only TokenUrl is kept from the reply; on failure the error is converted
            // to the shared DomainError type.
            return (await _requestExecutor.Execute(t => _api.CreateTokenValidate(request, t))
                    .ConfigureAwait(false))
                .Map(dto => dto.TokenUrl, err => err.ToBaseDomainError());
        }
        

        /// <summary>
        /// The reply to a deletion carries the remaining cards, so callers get the updated list
        /// without a second request.
        /// </summary>
        public async Task<Result<List<CardModel>, DomainError>> RemoveCard(int id)
        {
            // The card id goes out as its decimal string, so 42 is sent as "42".
            var request = new DeleteTokenRequestDto
            {
                RefNumber = $"{_userContext.Profile.MagentoAccountId}^{DateTime.UtcNow.ToTimestamp()}",
                TokenId = id.ToString()
            };
            
            return (await _requestExecutor.Execute(t => _api.DeleteToken(request, t))
                    .ConfigureAwait(false))
                .Map(dto => dto.ToModel(),
                    err => err.ToBaseDomainError());
        }
    }
}
