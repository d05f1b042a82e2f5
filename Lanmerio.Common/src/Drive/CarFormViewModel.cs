/*
 * Base for a form screen that adds or edits a car through number, color and brand fields. The
 * Parameter car's values, or empty strings for a new car, are kept as a baseline. Each field
 * change notifies the view and recomputes whether saving is allowed. Saving needs all three fields
 * non-blank, shorter than 25 characters, and different from the baseline. OnSaveClick pushes into
 * a subject that runs the subclass's SaveCar through PerformDebouncingTask. Subclasses signal
 * completion through OnClose, which the view sees debounced as CloseCommand.
 */
using System;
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
    public abstract class CarFormViewModel : ScreenViewModel
    {
        /// <summary>
        /// Holds the car passed in; a null Car means a new car is being added.
        /// </summary>
        protected Parameter _parameter;
        /// <summary>
        /// Fed by OnSaveClick; the constructor subscribes it to SaveCar through
        /// PerformDebouncingTask.
        /// </summary>
        private readonly Subject<Unit> _onSave = new Subject<Unit>();
        protected readonly Subject<Unit> OnClose = new Subject<Unit>();
        /// <summary>
        /// Baseline values read by CarInformationChanged; set once in the constructor.
        /// </summary>
        private readonly string _startedCarNumber;
        private readonly string _startedCarColor;
        private readonly string _startedCarBrand;

        public class Parameter
        {
            public Car Car { get; }

            /// <summary>
            /// With the default null, the form starts from an empty baseline.
            /// </summary>
            public Parameter(Car car = null)
            {
                Car = car;
            }
        }

        private VisualState _state = VisualState.Default;
        public VisualState State
        {
            get => _state;
            protected set
            {
                if (_state == value)
                    return;

                _state = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The edit form overrides these texts and hides the description.
        /// </summary>
        public virtual string Title => "Добавьте автомобиль";
        public virtual string Description => "Пожалуйста, добавьте данные Вашего автомобиля чтобы мы смогли найти его в\u00A0зоне выдачи";
        public virtual bool IsDescriptionVisible => true;
        
        private string _carNumber = string.Empty;

        public string CarNumber
        {
            get => _carNumber;
            set
            {
                if (string.Equals(_carNumber, value))
                    return;
                
                _carNumber = value;
                
                // CarInformationChanged and SaveButtonEnabled are computed from this field, so the
                // view is told they changed too.
                RaisePropertyChanged(nameof(CarInformationChanged));
                RaisePropertyChanged(nameof(SaveButtonEnabled));
                RaisePropertyChanged();
            }
        }

        private string _carColor = string.Empty;
        public string CarColor
        {
            get => _carColor;
            set
            {
                if (string.Equals(_carColor, value))
                    return;
                
                _carColor = value;
                
                RaisePropertyChanged(nameof(CarInformationChanged));
                RaisePropertyChanged(nameof(SaveButtonEnabled));
                RaisePropertyChanged();
            }
        }

        private string _carBrand = string.Empty;
        public string CarBrand
        {
            get => _carBrand;
            set
            {
                if (string.Equals(_carBrand, value))
                    return;
                
                _carBrand = value;
                
                RaisePropertyChanged(nameof(CarInformationChanged));
                RaisePropertyChanged(nameof(SaveButtonEnabled));
                RaisePropertyChanged();
            }
        }

        private string _errorTitle = string.Empty;
        public string ErrorTitle
        {
            get => _errorTitle;
            protected set
            {
                if (string.Equals(_errorTitle, value))
                    return;
                
                _errorTitle = value;
                
                RaisePropertyChanged();
            }
        }

        private string _errorMessage = string.Empty;
        public string ErrorMessage
        {
            get => _errorMessage;
            protected set
            {
                if (string.Equals(_errorMessage, value))
                    return;
                
                _errorMessage = value;
                
                RaisePropertyChanged();
            }
        }

        public string CarNumberTextFieldHint => "Номер автомобиля *";
        public string CarColorTextFieldHint => "Цвет *";
        public string CarBrandTextFieldHint => "Марка *";
        public string SaveButtonText => "Сохранить";

        /// <summary>
        /// Example: number "A123", color "red", brand "X" give true for a new car. The same values
        /// give false when they were the starting car's, because CarInformationChanged is then
        /// false. A field of 25 characters also gives false.
        /// </summary>
        public bool SaveButtonEnabled =>  !string.IsNullOrWhiteSpace(CarNumber) && CarNumber.Length < 25 &&
                                          !string.IsNullOrWhiteSpace(CarColor) && CarColor.Length < 25 &&
                                          !string.IsNullOrWhiteSpace(CarBrand) && CarBrand.Length < 25 &&
                                          CarInformationChanged;

        /// <summary>
        /// Debounced, so close signals sent in quick succession reach the view as one.
        /// </summary>
        public IObservable<Unit> CloseCommand => OnClose.Debounce(300);
        protected readonly ICarsRepository CarsRepository;
        protected readonly IErrorTranslator ErrorTranslator;

        /// <summary>
        /// Compares strings by value; for a new car the baseline is empty strings, so any non-empty
        /// field counts as a change.
        /// </summary>
        private bool CarInformationChanged => CarNumber != _startedCarNumber || CarColor != _startedCarColor || CarBrand != _startedCarBrand;

        protected CarFormViewModel(ICarsRepository carsRepository, DefaultErrorTranslator errorTranslator, Parameter parameter)
        {
            CarsRepository = carsRepository;
            ErrorTranslator = errorTranslator;
            _parameter = parameter;
            
            // The subscription is tied to CloseDisposable, so it lives only as long as the screen.
            _onSave.PerformDebouncingTask(SaveCar).Subscribe().AddTo(CloseDisposable);
            
            // The base only records the baseline and leaves the visible fields empty; subclasses
            // fill the fields themselves.
            if (_parameter.Car is null)
            {
                _startedCarColor = string.Empty;
                _startedCarBrand = string.Empty;
                _startedCarNumber = string.Empty;
                return;
            }
            
            _startedCarColor = _parameter.Car.CarColor;
            _startedCarBrand = _parameter.Car.CarMark;
            _startedCarNumber = _parameter.Car.CarNumber;
        }

        /// <summary>
        /// Applies the same rule as the enabled state, so a tap that arrives while saving is not
        /// allowed is ignored.
        /// </summary>
        public void OnSaveClick()
        {
            if (!SaveButtonEnabled)
                return;

            _onSave.OnNext(Unit.Default);
        }

        protected abstract Task SaveCar();
    }
}
