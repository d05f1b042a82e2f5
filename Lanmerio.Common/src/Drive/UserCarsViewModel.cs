/*
 * Drives the list of the user's cars. Start subscribes to the repository's Cars collection and
 * rebuilds the rows on each change. It then asks the repository to load the cars and shows the
 * outcome through State and the error texts. Rows built by UpdateUserCars end with an add-new-car
 * item. Add, edit and update actions push into subjects that the view observes, debounced, to open
 * forms or react to an updated car.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Drive
{
    public class UserCarsViewModel : ScreenViewModel
    {
        private readonly ICarsRepository _carsRepository;
        private readonly IErrorTranslator _errorTranslator;
        /// <summary>
        /// Add sends an empty Parameter; edit sends one wrapping the tapped car.
        /// </summary>
        private Subject<CarFormViewModel.Parameter> _onAddCar = new Subject<CarFormViewModel.Parameter>();
        private Subject<CarFormViewModel.Parameter> _onEditCar = new Subject<CarFormViewModel.Parameter>();
        private Subject<Car> _carUpdated = new Subject<Car>();

        private ObservableRangeCollection<UserCarsItemViewModel> _userCars = new ObservableRangeCollection<UserCarsItemViewModel>();
        /// <summary>
        /// Starts InProgress so the screen shows loading until LoadUserCars finishes.
        /// </summary>
        private VisualState _state = VisualState.InProgress;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public UserCarsViewModel(ICarsRepository carsRepository, DefaultErrorTranslator errorTranslator)
        {
            _carsRepository = carsRepository;
            _errorTranslator = errorTranslator;
        }

        public string Title => "Мои автомобили";

        public string AddNewCarButtonText => "Добавить новый автомобиль";

        public ObservableRangeCollection<UserCarsItemViewModel> UserCars
        {
            get => _userCars;
            set
            {
                if (Equals(UserCars, value))
                    return;

                _userCars = value;
                
                RaisePropertyChanged();
            }
        }

        public IObservable<CarFormViewModel.Parameter> OpenAddCarCommand => _onAddCar.Debounce(300);

        public IObservable<CarFormViewModel.Parameter> OpenEditCarCommand => _onEditCar.Debounce(300);

        public IObservable<Car> UpdatedCarCommand => _carUpdated.Debounce(300);

        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                    return;

                _state = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                if (string.Equals(_errorTitle, value))
                    return;
                
                _errorTitle = value;
                
                RaisePropertyChanged();
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value))
                    return;
                
                _errorMessage = value;
                
                RaisePropertyChanged();
            }
        }

        public override async Task Start()
        {
            await base.Start();

            // StartWithDefault makes the handler run once at subscription, so rows are built from
            // whatever the repository already holds; later loads refresh them through collection
            // change events.
            _carsRepository.Cars.CollectionChangedAsObservable().StartWithDefault()
                .Subscribe(_ => UpdateUserCars(_carsRepository.Cars))
                .AddTo(CloseDisposable);
            
            // The rows come from the subscription above rather than from this call's result; this
            // call only sets State and the error texts.
            await LoadUserCars();
        }

        public void AddCarClick()
        {
            _onAddCar.OnNext(new CarFormViewModel.Parameter());
        }

        /// <summary>
        /// Rows without a car, such as the add-new row, are ignored. The row's car is sent back to
        /// the repository as it is. On success, State becomes Default and the car is published
        /// through UpdatedCarCommand. On failure, State becomes Error without setting error texts.
        /// </summary>
        public async Task UpdateCar(UserCarsItemViewModel itemModel)
        {
            if (itemModel.Car is null)
                return;

            var getResult = await _carsRepository.UpdateCar(itemModel.Car);

            if (getResult.IsSuccess)
            {
                State = VisualState.Default;
                _carUpdated.OnNext(itemModel.Car);
            }
            else
                State = VisualState.Error;
        }

        public void EditCarClick(UserCarsItemViewModel viewModel)
        {
            if (viewModel.Car != null)
                _onEditCar.OnNext(new CarFormViewModel.Parameter(viewModel.Car));
        }

        private async Task LoadUserCars()
        {
            State = VisualState.InProgress;
            
            var getResult = await _carsRepository.GetCars(true);

            if (getResult.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(getResult.Error);
                State = VisualState.Error;
                return;
            }
            
            State = VisualState.Default;
        }

        /// <summary>
        /// Example: two cars give three rows, the two cars followed by the add-new item; no cars
        /// give only the add-new item.
        /// </summary>
        private void UpdateUserCars(IEnumerable<Car> cars)
        {
            if (cars.Any())
                SetCars(cars.Select(car => new UserCarsItemViewModel(car)).ToList());
            else
                SetCars();
        }
        
        /// <summary>
        /// A null list means no cars. A given list is changed in place: the add-new item is
        /// appended, then the list replaces the collection's contents in one ReplaceRange call.
        /// </summary>
        private void SetCars(ICollection<UserCarsItemViewModel> userCars = null)
        {
            if (userCars is null)
            {
                UserCars.ReplaceRange(Enumerable.Repeat(new UserCarsItemViewModel(UserCarsItemViewType.AddNewUserCar), 1));
                return;
            }
            
            userCars.Add(new UserCarsItemViewModel(UserCarsItemViewType.AddNewUserCar));
            UserCars.ReplaceRange(userCars);
        }
    }
}
