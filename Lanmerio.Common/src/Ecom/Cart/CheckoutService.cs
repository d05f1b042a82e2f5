using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Ecom.Cart.Errors;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Cart
{
    /// <summary>
    /// Checkout calls with the L80 token. The server's error codes in a checkout error body become
    /// the checkout's domain errors; anything else maps as every service does.
    /// </summary>
    public class CheckoutService
    {
        /// <summary>
        /// These are the codes the server may put in the Error field of a checkout error body. Each
        /// maps to its own domain error.
        /// </summary>
        private const string IncorrectAddressCode = "incorrect_address";
        private const string NoComarchCode = "no_comarch";
        private const string NoPointsPaymentCode = "no_points_payment";

        private readonly ICheckoutApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public CheckoutService(ICheckoutApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        public Task<Result<CheckoutDto, DomainError>> GetData(CheckoutDataRequest request)
        {
            var body = JsonConvert.SerializeObject(request);
            return Run((ct, token) => _api.Data(token.Token, body, ct));
        }

        public Task<Result<CheckoutCommitResultDto, DomainError>> Commit(CheckoutCommitDto data) =>
            Run((ct, token) => _api.Commit(token.Token, data, ct));

        public Task<Result<CheckoutSegmentResponseDto, DomainError>> Segment() =>
            Run((ct, token) => _api.Segment(token.Token, ct));

        public Task<Result<CheckoutPointsResponseDto, DomainError>> Points() =>
            Run((ct, token) => _api.Points(token.Token, ct));

        public Task<Result<OrderDetailsDto, DomainError>> OrderData(string orderId) =>
            Run((ct, token) => _api.OrderData(token.Token, orderId, ct));

        private async Task<Result<T, DomainError>> Run<T>(Func<System.Threading.CancellationToken, TokenModel, Task<T>> request)
            where T : class
        {
            // ConfigureAwait(false) lets the rest of the method continue on any thread, so code
            // after it must not rely on the caller's context.
            var response = await _requestExecutor.ExecuteWithToken(request, TokenLevel.L80).ConfigureAwait(false);
            return response.Map(dto => dto, ToDomainError<T>);
        }

        private static DomainError ToDomainError<T>(ServiceError error) where T : class
        {
            // Matches only an unsuccessful status error whose content is a BaseCheckoutResponseDto
            // with a non-empty Error. For example, Error "incorrect_address" gives
            // IncorrectAddressError with the body's Message.
            if (error is IUnsuccessfulStatusCodeError<T> { Content: BaseCheckoutResponseDto content }
                && !string.IsNullOrEmpty(content.Error))
            {
                // Known codes get an empty Message when the body has none. Any other code gives
                // CheckoutNoDataError with the Message as it came, null included.
                return content.Error switch
                {
                    IncorrectAddressCode => new IncorrectAddressError { Message = content.Message ?? string.Empty },
                    NoComarchCode => new CheckoutSegmentNoComarchError { Message = content.Message ?? string.Empty },
                    NoPointsPaymentCode => new CheckoutNoPointsPayment { Message = content.Message ?? string.Empty },
                    _ => new CheckoutNoDataError { Message = content.Message }
                };
            }

            // Errors without a checkout body, or with an empty Error, map as any service error
            // does.
            return error.ToBaseDomainError();
        }
    }
}
