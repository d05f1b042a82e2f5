using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Profile.Orders.Dto;
using Lanmerio.Common.Profile.Orders.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Orders.Services
{
    public interface IOrdersService
    {
        /// <summary>
        /// One page of the user's orders; pageIndex starts at 1.
        /// </summary>
        Task<Result<LinkedList<OrderListModel>, DomainError>> GetOrdersAsync(int pageIndex, int pageSize);

        Task<Result<OrderModel, DomainError>> GetOrderAsync(int orderId);

        /// <summary>
        /// The order id as text (as checkout gives it); text that is not a number gives NoDataError.
        /// </summary>
        Task<Result<OrderModel, DomainError>> GetOrderAsync(string orderId);

        Task<Result<CancelOrderResponseDto, DomainError>> CancelOrderAsync(int orderId, int reasonId, string commentary);

        /// <summary>
        /// Tells the shop the shopper has come for the order (by car: the car's id) so it is
        /// brought to him.
        /// </summary>
        Task<Result<OrderModel, DomainError>> ReportArrivalAsync(int orderId, int? carId);
    }
}
