using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Drive
{
    public interface ICarsService
    {
        Task<Result<List<Car>, DomainError>> Cars();

        /// <summary>
        /// Replaces the user's whole list; the value is the list the server keeps.
        /// </summary>
        Task<Result<List<Car>, DomainError>> UpdateCars(IEnumerable<Car> cars);
    }
}
