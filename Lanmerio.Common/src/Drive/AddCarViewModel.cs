using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Drive;

namespace Lanmerio.Common.Drive
{
    /// <summary>
    /// Add flow of the car form: the new car is saved as the default one.
    /// </summary>
    public class AddCarViewModel : CarFormViewModel
    {
        public AddCarViewModel(
            ICarsRepository carsRepository,
            DefaultErrorTranslator errorTranslator,
            Parameter parameter) : base(carsRepository, errorTranslator, parameter)
        {
        }

        protected override async Task SaveCar()
        {
            // No Id, so the repository adds the car.
            var result = await CarsRepository.UpdateCar(
                new Car
                {
                    CarNumber = CarNumber,
                    CarColor = CarColor,
                    CarMark = CarBrand,
                    IsDefault = true,
                });

            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = ErrorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            OnClose.OnNext(Unit.Default);
        }
    }
}
