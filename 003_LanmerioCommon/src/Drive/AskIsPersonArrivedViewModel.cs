using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Drive;

namespace Lanmerio.Common.Drive
{
    /// <summary>
    /// Asks a car-pickup shopper whether they have arrived, with the car the order is brought to
    /// (the user's default car, which can be changed or added here).
    /// </summary>
    public class AskIsPersonArrivedViewModel : ScreenViewModel
    {
        private readonly ICarsRepository _carsRepository;
        private readonly Subject<AgreeState> _onAnswer = new Subject<AgreeState>();
        private Car _defaultCar;

        public AskIsPersonArrivedViewModel(Parameter parameter, ICarsRepository carsRepository)
        {
            OrderId = parameter.OrderId;
            _carsRepository = carsRepository;
            _defaultCar = carsRepository.Cars.FirstOrDefault(c => c.IsDefault) ?? carsRepository.Cars.FirstOrDefault();
        }

        public int OrderId { get; }

        public string Title => "Вы на месте?";

        public string Message => "Сотрудник принесёт заказ к вашему автомобилю";

        public string DefaultCarSectionTitle => "Ваш автомобиль";

        public string YesButtonText => "Да, я на месте";

        public string NoButtonText => "Ещё нет";

        public Car DefaultCar
        {
            get => _defaultCar;
            set => SetProperty(ref _defaultCar, value);
        }

        public IObservable<AgreeState> OnAnswerCommand => _onAnswer;

        public override async Task Start()
        {
            await base.Start();
            var cars = await _carsRepository.GetCars(false);
            if (cars.IsSuccess && DefaultCar == null)
            {
                DefaultCar = cars.Value.FirstOrDefault(c => c.IsDefault) ?? cars.Value.FirstOrDefault();
            }
        }

        public void Reply(AgreeState state) => _onAnswer.OnNext(state);

        /// <summary>
        /// A car added from this popup becomes the default one.
        /// </summary>
        public async Task UpdateCars(Car car)
        {
            if (car == null)
            {
                return;
            }

            car.IsDefault = true;
            var result = await _carsRepository.UpdateCar(car);
            DefaultCar = result.IsSuccess ? result.Value.FirstOrDefault(c => c.IsDefault) ?? car : car;
        }

        public class Parameter
        {
            public Parameter(int orderId)
            {
                OrderId = orderId;
            }

            public int OrderId { get; }
        }
    }
}
