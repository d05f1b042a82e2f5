/*
 * Wraps the orders API. Every call runs through the request executor with an L80 token, and its
 * result is mapped: DTOs become models or pass through as they are, and failures become base
 * domain errors. Callers therefore always receive a Result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.Profile.Orders.Dto;
using Lanmerio.Common.Profile.Orders.Models;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Profile.Orders.Services
{
    public class OrdersService : IOrdersService
    {
        private readonly IOrdersApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public OrdersService(IOrdersApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<LinkedList<OrderListModel>, DomainError>> GetOrdersAsync(int pageIndex, int pageSize)
        {
            return (await _requestExecutor.ExecuteWithToken((ct, token) => _api.Orders(token, pageIndex, pageSize, ct), TokenLevel.L80)
                    .ConfigureAwait(false))
                .Map(dto => dto.ToModel(), err => err.ToBaseDomainError());
        }

        public async Task<Result<OrderModel, DomainError>> GetOrderAsync(int orderId)
        {
            return (await _requestExecutor.ExecuteWithToken((ct, token) => _api.Order(token, orderId, ct), TokenLevel.L80)
                    .ConfigureAwait(false))
                .Map(dto => dto.ToModel(), err => err.ToBaseDomainError());
        }

        /// <summary>
        /// A non-numeric id fails with NoDataError without any request; "42" reads as order 42.
        /// </summary>
        public Task<Result<OrderModel, DomainError>> GetOrderAsync(string orderId) =>
            int.TryParse(orderId, out var id)
                ? GetOrderAsync(id)
                : Task.FromResult(Result.Failure<OrderModel, DomainError>(new NoDataError()));

        public async Task<Result<CancelOrderResponseDto, DomainError>> CancelOrderAsync(int orderId, int reasonId, string commentary)
        {
            // The reason and commentary go in the request body, and the order id goes in the call.
            var request = new CancelOrderRequestDto { ReasonId = reasonId, Commentary = commentary };
            return (await _requestExecutor.ExecuteWithToken((ct, token) => _api.Cancel(token, orderId, request, ct), TokenLevel.L80)
                    .ConfigureAwait(false))
                .Map(dto => dto, err => err.ToBaseDomainError());
        }

        public async Task<Result<OrderModel, DomainError>> ReportArrivalAsync(int orderId, int? carId)
        {
            // The car id is optional; the answer is the order as it stands after the arrival
            // report.
            var request = new OrderArrivalRequestDto { CarId = carId };
            return (await _requestExecutor.ExecuteWithToken((ct, token) => _api.Arrival(token, orderId, request, ct), TokenLevel.L80)
                    .ConfigureAwait(false))
                .Map(dto => dto.ToModel(), err => err.ToBaseDomainError());
        }
    }
}
