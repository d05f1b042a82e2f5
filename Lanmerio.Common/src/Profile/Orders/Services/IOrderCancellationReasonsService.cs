/*
 * Contract for reading the possible order cancellation reasons, returning either the reasons or a
 * domain error.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Profile.Orders.Dto;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Orders.Services
{
    public interface IOrderCancellationReasonsService
    {
        Task<Result<PossibleOrderCancellationReasonsDto, DomainError>> GetOrderCancellationReasonsAsync();
    }
}
