/*
 * Requests the cashback balance from the remote API through the request executor and turns the
 * outcome into a domain result. A returned DTO becomes a CashbackBalance via Mapper, and a request
 * error becomes a base domain error.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Cashback.DTO;
using Lanmerio.Common.Cashback.Models;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Cashback
{
    public class CashbackService : ICahsbackService
    {
        private readonly ICashbackApi _cashbackApi;
        private readonly IRequestExecutor _requestExecutor;
        public CashbackService(ICashbackApi cashbackApi,
            IRequestExecutor requestExecutor)
        {
            _cashbackApi = cashbackApi;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<CashbackBalance, DomainError>> GetAwailableCashbackBalanceAsync(string token,
            int magentoId)
        {
            // The executor supplies the cancellation token; ConfigureAwait(false) means the
            // mapping below may run on a thread-pool thread.
            var result = await _requestExecutor.Execute(ct =>
                _cashbackApi.GetBalanceAsync(new BodyDto(token, magentoId), ct)).ConfigureAwait(false);

            // Success and error branches are converted separately, so callers never see the DTO or
            // the raw request error.
            return result.Map(dto => Mapper.Map(dto),
                err => err.ToBaseDomainError());
        }
    }
}
