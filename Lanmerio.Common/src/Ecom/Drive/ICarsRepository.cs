using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Drive
{
    /// <summary>
    /// The user's cars, kept in Cars; changes show as collection changes.
    /// </summary>
    public interface ICarsRepository
    {
        ObservableRangeCollection<Car> Cars { get; }

        /// <summary>
        /// Loads the cars into Cars; without force a loaded list is kept.
        /// </summary>
        Task<Result<IReadOnlyList<Car>, DomainError>> GetCars(bool force);

        /// <summary>
        /// Saves the car (adds it when it has no Id); a default car makes the others non-default.
        /// </summary>
        Task<Result<IReadOnlyList<Car>, DomainError>> UpdateCar(Car car);
    }
}
