using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Analytics.Loymax
{
    /// <summary>
    /// The loyalty platform's push registration, with the user's L80 token.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ILoymaxApi
    {
        [Post("/loyalty/push/register")]
        Task RegisterPushToken([Header("Authorization")] string token80, [Body] LoymaxPushTokenDto request, CancellationToken token = default);
    }
}
