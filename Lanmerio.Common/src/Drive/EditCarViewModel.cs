/*
 * Edit variant of the car form: it fills the fields from the passed car and saves by updating that
 * car in the repository, then either shows a translated error or closes the screen.
 */
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Drive;

namespace Lanmerio.Common.Drive
{
    public class EditCarViewModel : CarFormViewModel
    {
        public override string Title => "Редактировать автомобиль";
        public override string Description => string.Empty;
        public override bool IsDescriptionVisible => false;
        
        public EditCarViewModel(
            ICarsRepository carsRepository,
            DefaultErrorTranslator errorTranslator,
            Parameter parameter) : base(carsRepository, errorTranslator, parameter)
        {
            // Runs after the base constructor took the baseline from the same car, so the fields
            // equal the baseline and saving stays disabled until one changes; Parameter.Car must
            // not be null here.
            CarBrand = _parameter.Car.CarMark;
            CarColor = _parameter.Car.CarColor;
            CarNumber = _parameter.Car.CarNumber;
        }

        protected override async Task SaveCar()
        {
            // Sends a new Car with the original Id and the form values, marked as default.
            var result = await CarsRepository.UpdateCar(
                new Car
                {
                    CarNumber = CarNumber,
                    CarColor = CarColor,
                    CarMark = CarBrand,
                    IsDefault = true,
                    Id = _parameter.Car.Id,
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
