using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.Address.DTO;
using Lanmerio.Common.Ecom.Address.Models;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    public interface IStoreService
    {
        Task<Result<IEnumerable<City>, DomainError>> Cities();

        /// <summary>
        /// Stores near the point, nearest first; without a point, every store.
        /// </summary>
        Task<Result<IEnumerable<Store>, DomainError>> Stores(double? lat = null, double? lon = null);

        /// <summary>
        /// The user's store; for a guest, the default store of the default city.
        /// </summary>
        Task<Result<Store, DomainError>> CurrentStore();

        /// <summary>
        /// Saves the store and method on the server; the value tells whether the cart changed.
        /// </summary>
        Task<Result<bool, DomainError>> SetCurrentStore(int storeId, ReceivingMethod receivingMethod);

        Task<Result<ReceiveMethodsResponseDTO, DomainError>> ReceiveMethods(List<string> include);
    }
}
