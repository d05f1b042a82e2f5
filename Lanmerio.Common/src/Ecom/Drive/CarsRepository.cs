/*
 * Keeps the user's cars in an observable collection that screens bind to, and keeps it in step
 * with the server. GetCars serves the collection after the first successful load unless it is
 * forced. UpdateCar builds the whole new list and sends it, because the service replaces the full
 * set. Every successful reply replaces the collection and marks it loaded, and a failure leaves it
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Drive
{
    public class CarsRepository : ICarsRepository
    {
        private readonly ICarsService _carsService;
        private bool _loaded;

        public CarsRepository(ICarsService carsService)
        {
            _carsService = carsService;
        }

        public ObservableRangeCollection<Car> Cars { get; } = new ObservableRangeCollection<Car>();

        public async Task<Result<IReadOnlyList<Car>, DomainError>> GetCars(bool force)
        {
            if (_loaded && !force)
            {
                return Result.Success<IReadOnlyList<Car>, DomainError>(Cars.ToList());
            }

            // Back on the caller's thread (the main one), where the screens read Cars.
            return Apply(await _carsService.Cars());
        }

        /// <summary>
        /// A car with a null Id is appended as new; a known Id replaces the car with that Id in the
        /// same position. If the given car is default, the copies of the others lose their default
        /// flag. For example, with A(1, default) and B(2), adding a new default car sends A(not
        /// default), B, new.
        /// </summary>
        public async Task<Result<IReadOnlyList<Car>, DomainError>> UpdateCar(Car car)
        {
            // Copies are made so the bound collection stays untouched until the server has
            // answered.
            var cars = Cars.Where(c => car.Id == null || c.Id != car.Id)
                .Select(c => new Car
                {
                    Id = c.Id,
                    CarNumber = c.CarNumber,
                    CarMark = c.CarMark,
                    CarColor = c.CarColor,
                    IsDefault = c.IsDefault && !car.IsDefault
                })
                .ToList();
            // The index comes from the old list; removing that one car and inserting at the same
            // index puts the edited car back in its place, and -1 appends it.
            var index = car.Id == null ? -1 : Cars.ToList().FindIndex(c => c.Id == car.Id);
            cars.Insert(index < 0 ? cars.Count : index, car);

            return Apply(await _carsService.UpdateCars(cars));
        }

        private Result<IReadOnlyList<Car>, DomainError> Apply(Result<List<Car>, DomainError> result)
        {
            if (result.IsFailure)
            {
                return Result.Failure<IReadOnlyList<Car>, DomainError>(result.Error);
            }

            // The collection counts as loaded only after a successful reply, so a failing first
            // load is retried on the next GetCars.
            _loaded = true;
            Cars.ReplaceRange(result.Value);
            return Result.Success<IReadOnlyList<Car>, DomainError>(result.Value);
        }
    }
}
