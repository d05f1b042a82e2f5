using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Cart
{
    /// <summary>
    /// Reads the user's cart from the server and maps it, without touching the local cart.
    /// </summary>
    public class RemoteCartService
    {
        private readonly IEcomApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public RemoteCartService(IEcomApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        /// <summary>
        /// With noCache the request asks every cache on the way to let it through.
        /// </summary>
        public async Task<Result<CartModel, DomainError>> Items(bool noCache = true)
        {
            var response = await _requestExecutor.ExecuteWithToken(
                (ct, token) => noCache ? _api.CartNoCache(token.Token, ct) : _api.Cart(token.Token, ct),
                TokenLevel.L80).ConfigureAwait(false);
            return response.Map(dto => dto.ValidateAndMap().Cart, e => e.ToBaseDomainError());
        }
    }
}
