using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Cashback.DTO;
using Refit;

namespace Lanmerio.Common.Cashback
{
    /// <summary>
    /// The payment server's cashback calls; the user is named in the JSON body.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ICashbackApi
    {
        [Post("/cashback/balance")]
        Task<CashbackBalanceDto> GetBalanceAsync([Body] BodyDto body, CancellationToken cancellationToken = default);
    }
}
