using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Orders.Services;

namespace Lanmerio.Common.Drive
{
    /// <summary>
    /// Asks a car-pickup shopper whether they have arrived, with the car the order is brought to
    /// (the user's default car, which can be changed or added here).
    /// </summary>
    public class AskIsPersonArrivedViewModel : ScreenViewModel
    {
        private readonly ICarsRepository _carsRepository;
        private readonly IOrdersService _ordersService;
        private readonly IInfoMessageService _infoMessageService;
        private readonly DefaultErrorTranslator _errorTranslator;
        private readonly Subject<AgreeState> _onAnswer = new Subject<AgreeState>();
        private readonly Subject<Unit> _onArrived = new Subject<Unit>();
        private Car _defaultCar;

        public AskIsPersonArrivedViewModel(Parameter parameter, ICarsRepository carsRepository, IOrdersService ordersService,
            IInfoMessageService infoMessageService, DefaultErrorTranslator errorTranslator)
        {
            OrderId = parameter.OrderId;
            _carsRepository = carsRepository;
            _ordersService = ordersService;
            _infoMessageService = infoMessageService;
            _errorTranslator = errorTranslator;
            _defaultCar = carsRepository.Cars.FirstOrDefault(c => c.IsDefault) ?? carsRepository.Cars.FirstOrDefault();
            _onArrived.PerformDebouncingTask(ReportArrival).Subscribe().AddTo(CloseDisposable);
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
            // The cars kept from an earlier screen (or user) may be stale; the server's default
            // car is the one the order is brought to.
            var cars = await _carsRepository.GetCars(true);
            if (cars.IsSuccess)
            {
                DefaultCar = cars.Value.FirstOrDefault(c => c.IsDefault) ?? cars.Value.FirstOrDefault();
            }
        }

        /// <summary>
        /// "Yes" tells the shop the shopper is here with the default car; the answer (Agree) comes
        /// once the shop has taken it. Other answers are passed on at once.
        /// </summary>
        public void Reply(AgreeState state)
        {
            if (state == AgreeState.Approved)
            {
                _onArrived.OnNext(Unit.Default);
                return;
            }

            _onAnswer.OnNext(state);
        }

        private async Task ReportArrival(Unit _)
        {
            var result = await _ordersService.ReportArrivalAsync(OrderId, DefaultCar?.Id);
            if (result.IsFailure)
            {
                _infoMessageService.ShowSnackbar(_errorTranslator.Translate(result.Error).Item1, SnackbarImage.Error);
                return;
            }

            _onAnswer.OnNext(AgreeState.Agree);
        }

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
