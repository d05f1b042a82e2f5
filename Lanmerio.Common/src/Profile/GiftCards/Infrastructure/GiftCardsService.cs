/*
 * Fetches gift card data by number and PIN through the request executor. The executor supplies a
 * cancellation token and an access token at level L80, which is cast to string for the API call.
 * Any failure is turned into a domain error by ToGiftCardError.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.Profile.GiftCards.Errors;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.GiftCards.Infrastructure
{
    public class GiftCardsService
    {
        private readonly IRequestExecutor _requestExecutor;
        private readonly IGiftCardsApi _api;

        public GiftCardsService(
            IRequestExecutor requestExecutor, 
            IGiftCardsApi api)
        {
            _requestExecutor = requestExecutor;
            _api = api;
        }

        public async Task<Result<GiftCardDataDTO, DomainError>> GiftCardData(string number, string pin)
        {
            var response = await _requestExecutor.ExecuteWithToken(
                (ct, token) => _api.GiftCardData((string)token, number, pin, ct),
                tokenLevel: TokenLevel.L80
            ).ConfigureAwait(false);
            // On success the DTO passes through unchanged, and only the error side is converted.
            // ConfigureAwait(false) means this part may run off the caller's context.
            return response.Map(
                dto => dto,
                error => error.ToGiftCardError()
            );
        }
    }
}
