/*
 * Reads and replaces the user's current delivery address; each call returns a DomainError on
 * failure instead of throwing.
 */
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Address
{
    public interface IUserAddressService
    {
        Task<Result<DeliveryAddress, DomainError>> CurrentAddress();

        Task<Result<Unit, DomainError>> UpdateCurrentAddress(DeliveryAddress address);
    }
}
