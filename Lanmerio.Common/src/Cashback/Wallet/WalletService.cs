/*
 * Every pass request goes through Request, which has the request executor supply the L80 token and
 * maps its error to a domain error. The iOS file calls reuse Request with Stream as the type and
 * then wrap the stream.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Wallet.DTO;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.Cashback.Wallet
{
    /// <summary>
    /// Asks the server for wallet passes with the user's L80 token.
    /// </summary>
    public class WalletService : IWalletService
    {
        private readonly IWalletApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public WalletService(IWalletApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        /// <summary>
        /// Method groups are passed in, and Request calls them with the token and cancellation
        /// token that the executor provides.
        /// </summary>
        public Task<Result<PassCheckAndroidDTO, DomainError>> LoyaltyQrPassCheckAndroid() => Request(_api.LoyaltyQrPassCheckAndroid);

        public Task<Result<PassAndroidDTO, DomainError>> LoyaltyQrPassAndroid() => Request(_api.LoyaltyQrPassAndroid);

        public Task<Result<PassiOSDTO, DomainError>> LoyaltyQrPassiOS() => RequestFile(_api.LoyaltyQrPassiOS);

        public Task<Result<PassAndroidDTO, DomainError>> CashbackQrPassAndroid() => Request(_api.CashbackQrPassAndroid);

        public Task<Result<PassiOSDTO, DomainError>> CashbackQrPassiOS() => RequestFile(_api.CashbackQrPassiOS);

        private async Task<Result<T, DomainError>> Request<T>(Func<string, CancellationToken, Task<T>> call)
            where T : class
        {
            // The executor's token arrives as an object and is cast to string for the
            // Authorization header.
            var result = await _requestExecutor.ExecuteWithToken((ct, token) => call((string)token, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            return result.Map(dto => dto, err => err.ToBaseDomainError());
        }

        private async Task<Result<PassiOSDTO, DomainError>> RequestFile(Func<string, CancellationToken, Task<Stream>> call)
        {
            var result = await Request(call).ConfigureAwait(false);
            // The stream is not disposed here but handed to PassiOSDTO; errors pass through
            // unchanged.
            return result.Map(stream => new PassiOSDTO(stream), err => err);
        }
    }
}
