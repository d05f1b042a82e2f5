/*
 * Reads the cancellation reasons through the request executor, which supplies both the token for
 * level L80 and the cancellation token.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.Profile.Orders.Dto;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Profile.Orders.Services
{
    public class OrderCancellationReasonsService : IOrderCancellationReasonsService
    {
        private readonly IOrderCancellationReasonsApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public OrderCancellationReasonsService(IOrderCancellationReasonsApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        /// <summary>
        /// The DTO passes through unchanged; only a failure is converted, into a base domain error.
        /// </summary>
        public async Task<Result<PossibleOrderCancellationReasonsDto, DomainError>> GetOrderCancellationReasonsAsync()
        {
            return (await _requestExecutor.ExecuteWithToken((ct, token) => _api.Reasons(token, ct), TokenLevel.L80)
                    .ConfigureAwait(false))
                .Map(dto => dto, err => err.ToBaseDomainError());
        }
    }
}
