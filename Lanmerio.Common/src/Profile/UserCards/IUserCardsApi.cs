/*
 * Refit interface for the card token endpoints. Refit generates the client; each method posts to
 * its path and returns the response deserialized into the matching DTO. The cancellation token may
 * be omitted to make the call without cancellation.
 */
using Lanmerio.Common.Profile.UserCards.DTO;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Profile.UserCards
{
    public interface IUserCardsApi
    {
        [Post("/auth/magentomobile/tokenapi/list")]
        Task<TokenListResponseDto> Tokens(string magentoAccountId, CancellationToken cancellationToken = default);

        [Post("/auth/magentomobile/tokenapi/add")]
        Task<CreateTokenResponseDto> CreateTokenValidate(CreateTokenRequestDto requestDto, CancellationToken cancellationToken = default);

        [Post("/auth/magentomobile/tokenapi/remove")]
        Task<DeleteTokenResponseDto> DeleteToken(DeleteTokenRequestDto request, CancellationToken cancellationToken = default);
    }
}
