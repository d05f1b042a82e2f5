/*
 * Drives the screen where the user picks a city or region, a delivery address or pickup store, and
 * a receiving method, and then saves that choice. On Start it asks for location permission and
 * reads two locations at once. It lets the address context build shops and cities from the
 * high-accuracy reading, picks the region from the default-accuracy one, and falls back to the
 * active store when that fails. User actions go into Rx subjects or commands, and every address
 * change ends in FindAvailableDeliveryStore, run through one TaskQueue, which fills the delivery
 * store list, the delivery type block and the cost texts. The selected city, store and receiving
 * method live in IAddressContext, and this class mirrors them into bindable properties that also
 * raise notifications for the texts derived from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using static Lanmerio.Common.Analytics.AppAnalytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.AddressStoreSelection.Logic;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels.Abstract;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;
using DryIoc;
using Xamarin.Essentials;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels
{
    public class AddressViewModel : ScreenViewModel
    {
        /// <summary>
        /// Snackbar text shown one second after the initial location read fails, from
        /// SetupShopsAndCities.
        /// </summary>
        private const string WeDontKnowWhereYouAre = "Мы не знаем, где вы находитесь. Разрешите приложению доступ к геолокации в настройках смартфона или выберите адрес вручную.";
        /// <summary>
        /// Result of the delivery check for the current address: None after a city change,
        /// InProgress while FindAvailableDeliveryStore runs, HasDelivery on success, NoDelivery
        /// when the finder returns NoStoreForDelivery, and Error for any other failure.
        /// </summary>
        public enum DeliveryCheckVisualState
        {
            None,
            HasDelivery,
            InProgress,
            NoDelivery,
            Error,
        }

        public enum NavigatedFrom
        {
            Home,
            Cart,
            Catalog,
            Unknown
        }

        /// <summary>
        /// Navigation input for this screen; every argument has a default, so new Parameter() means
        /// RegionDefault, Unknown origin and no product offer.
        /// </summary>
        public class Parameter
        {
            public NavigatedFrom NavigatedFrom { get; }
            public ReceivingMethod ReceivingMethod { get; }
            public ProductOffer ProductOffer { get; }

            public Parameter(
                ReceivingMethod receivingMethod = ReceivingMethod.RegionDefault,
                NavigatedFrom navigatedFrom = NavigatedFrom.Unknown,
                ProductOffer productOffer = null)
            {
                NavigatedFrom = navigatedFrom;
                     ReceivingMethod = receivingMethod;
                     ProductOffer = productOffer;
            }
        }
        /// <summary>
        /// Read later: ReceivingMethod picks the initial method and ProductOffer is passed on by
        /// Save.
        /// </summary>
        private readonly Parameter _parameter;
        /// <summary>
        /// Each user action goes through a subject so the constructor's Rx pipelines decide how it
        /// runs, and all of them are disposed with CloseDisposable.
        /// </summary>
        private readonly Subject<Unit> _closeInputSubject = new Subject<Unit>();
        private readonly Subject<Unit> _saveSubject = new Subject<Unit>();
        private readonly Subject<Unit> _deliveryCheckSubject = new Subject<Unit>();
        private readonly Subject<Unit> _locateRegionAndDeliveryAddressSubject = new Subject<Unit>();
        /// <summary>
        /// Shared by every store search, whether from a picked suggestion, a retry or a receiving
        /// method change, so searches go through one queue object.
        /// </summary>
        private readonly TaskQueue _findAvailableStoresQueue = new TaskQueue();
        private readonly IEcomContext _ecomContext;
        private readonly IInfoMessageService _infoMessageService;
        private readonly Addresses.ILocationProvider _locationProvider;
        private readonly Addresses.GeolocateAddressUseCase _geolocateAddressUseCase;
        private readonly AvailableDeliveryStoresFinder _availableDeliveryStoresFinder;
        private readonly RegionLocator _regionLocator;
        private readonly Base.Errors.DefaultErrorTranslator _errorTranslator; 
        private readonly IAddressContext _addressContext;
        private readonly AddressChanger _addressChanger;
        /// <summary>
        /// Read only by Save, to decide whether a store change must first ask about the cart items.
        /// </summary>
        private readonly Cart.Cart _cart;
        /// <summary>
        /// Last address picked from suggestions or geolocation; the retry pipeline,
        /// SetAddressAndFindStoresIfNeeded and Save all reuse it, and it stays null until such a
        /// pick happens.
        /// </summary>
        private Addresses.DeliveryAddress _lastSelectedAddressModel;
        private string _selectAddressText = string.Empty;
                private bool _selectAddressInformerVisible;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;
        /// <summary>
        /// Starts from the context's manual-store flag, becomes true when the user picks a city,
        /// and is reset to false by a geolocated address; Save passes it on.
        /// </summary>
        private bool _regionSelectedManually;
        /// <summary>
        /// Set when a city change or region lookup emptied the address; while true,
        /// OnChangeReceivingMethod skips the delivery lookup for the saved address.
        /// </summary>
        private bool _emptyAddressWhenRegionChange;
        private string _deliveryStartDay ="";
        private string _deliveryStartTime ="";
        /// <summary>
        /// Starts as InProgress and only leaves it after Start's delayed reset or a finished
        /// operation.
        /// </summary>
        private VisualState _state = VisualState.InProgress;
        private string _address = string.Empty;
        private string _addressValidationText;
        private DeliveryCheckVisualState _deliveryCheckState;
        private ReceivingMethod _chosenReceivingMethod;
        /// <summary>
        /// Remembers the last delivery-type method (standard or express) even while pickup is
        /// chosen, because ChosenReceivingMethod copies into it only delivery methods.
        /// </summary>
        private ReceivingMethod _chosenDeliveryMethod = ReceivingMethod.Delivery;
        private ObservableRangeCollection<StoreItemViewModel> _pickUpStores = new ObservableRangeCollection<StoreItemViewModel>();
        private ObservableRangeCollection<StoreItemViewModel> _carPickUpStores = new ObservableRangeCollection<StoreItemViewModel>();
        private ObservableRangeCollection<StoreItemViewModel> _deliveryStores = new ObservableRangeCollection<StoreItemViewModel>();
        private string _selectedCityName = string.Empty;
        private string _selectedCityId = string.Empty;
        private int _selectedCityPosition;
        private bool _deliveryAvailable;
        private bool _pickupAvailable;
        private bool _carPickupAvailable;
        private bool _saveEnabled;
        public UICommand CloseCommand { get; } = new UICommand();
        public UICommand DismissCommand { get; } = new UICommand();
        public readonly UICommand<CitySelectorViewModel.Parameter, CitySelectorViewModel.Parameter>  OpenCitySelectorCommand = new UICommand<CitySelectorViewModel.Parameter, CitySelectorViewModel.Parameter>(p => p );
        public readonly UICommand<AddressSuggestionViewModel.Parameter, AddressSuggestionViewModel.Parameter>  OpenAddressSuggestorCommand = new UICommand<AddressSuggestionViewModel.Parameter, AddressSuggestionViewModel.Parameter>(p => p );
        public UICommand<ChangeCartItemsPopupViewModel.Parameter> OpenPopupChangeCartItemsCommand { get; } =new UICommand<ChangeCartItemsPopupViewModel.Parameter>();
        
        /// <summary>
        /// Every use of this property throws InvalidOperationException when the address context has
        /// no receiving method selected, so callers rely on SetupShopsAndCities having run.
        /// </summary>
        private ReceivingMethodItemViewModel SelectedReceivingMethodItemViewModelData => _addressContext.SelectedReceivingMethod ?? throw new InvalidOperationException("Receiving method is not selected");

        /// <summary>
        /// Only wires dependencies and pipelines and sets initial texts; no network or location
        /// work happens until Start.
        /// </summary>
        public AddressViewModel(
            Parameter parameter,
            IEcomContext ecomContext,
            IAddressContext addressContext,
            AddressChanger addressChanger,
            IInfoMessageService infoMessageService,
            Addresses.ILocationProvider locationProvider,
            Addresses.GeolocateAddressUseCase geolocateAddressUseCase,
            AvailableDeliveryStoresFinder availableDeliveryStoresUseCase,
            RegionLocator regionLocator,
            Base.Errors.DefaultErrorTranslator errorTranslator
        )
        {
            _parameter = parameter;
            _ecomContext = ecomContext;
            _addressContext = addressContext;
            _addressChanger = addressChanger;
            _infoMessageService = infoMessageService;
            _locationProvider = locationProvider;
            _geolocateAddressUseCase = geolocateAddressUseCase;
            _availableDeliveryStoresFinder = availableDeliveryStoresUseCase;
            _regionLocator = regionLocator;
            _errorTranslator = errorTranslator;
            // Cart is taken from the container rather than the constructor arguments, and is only
            // read at save time.
            _cart = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<Cart.Cart>();
            _regionSelectedManually = _ecomContext.IsStoreSelectedManually;
            // Captured once here, before any method change, so Save reports whether this was the
            // first receiving-method choice.
            _isFirstTimeAddressSelection = ecomContext.ReceivingMethodNotSelected;
            
            // Both branches yield the parameter's method, and the setter also copies a delivery
            // method into ChosenDeliveryMethod.
            ChosenReceivingMethod = _parameter.ReceivingMethod == ReceivingMethod.Pickup ? ReceivingMethod.Pickup : _parameter.ReceivingMethod;
            // With no saved delivery address the header asks for one and the informer is shown;
            // otherwise the header asks where to deliver.
            SelectAddressText = _ecomContext.DeliveryAddress == null ? ChooseAddress : WhereToDeliverOrder;
            SelectAddressInformerVisible = _ecomContext.DeliveryAddress == null;
            // Runs after the ChosenReceivingMethod assignment, so a saved express choice overrides
            // whatever delivery method the parameter produced.
            if (_ecomContext.ReceivingMethod == ReceivingMethod.ExpressDelivery)
            {
                ChosenDeliveryMethod = ReceivingMethod.ExpressDelivery;
            }

            _closeInputSubject
                .Subscribe(_ => CloseCommand.Trigger())
                .AddTo(CloseDisposable);

            // Save runs through PerformDebouncingTask, so repeated save taps feed one pipeline
            // rather than calling Save directly.
            _saveSubject
                .PerformDebouncingTask(_ => Save())
                .Subscribe()
                .AddTo(CloseDisposable);
            
            _locateRegionAndDeliveryAddressSubject
                .Debounce(300)
                .PerformTask(_ => LocateRegionAndDeliveryAddress())
                .Subscribe()
                .AddTo(CloseDisposable);

            // Retry only re-runs the store search when an address was picked earlier; with none it
            // completes at once.
            _deliveryCheckSubject
                .Debounce(300)
                .PerformTask(_ => _lastSelectedAddressModel == null ? Task.CompletedTask : AddFindStoresToQueue(_lastSelectedAddressModel, CancellationToken.None)
                )
                .Subscribe()
                .AddTo(CloseDisposable);
        }

        /// <summary>
        /// Order matters: initialisation runs before the subscriptions, so city and store changes
        /// made during init do not fire the handlers, and StartWith then processes the receiving
        /// method that init left in place exactly once.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();
            await InitAddressViewModel();
            // StartWith makes OnChangeReceivingMethod run right away for the current method, which
            // sets it in the address context and may start the delivery lookup for a saved
            // address.
            this.OnPropertyChanges(x => x.ChosenReceivingMethod)
                .StartWith(ChosenReceivingMethod)
                .PerformDebouncingTask(OnChangeReceivingMethod)
                .Subscribe()
                .AddTo(CloseDisposable);
            
            this.OnPropertyChanges(x => x.ChosenDeliveryMethod)
                .PerformDebouncingTask(OnChangeDeliveryMethod)
                .Subscribe()
                .AddTo(CloseDisposable);
            // Fire-and-forget: the screen switches from its initial InProgress to Default 300 ms
            // after Start, independent of any lookup still running.
            Task.Delay(300).ContinueWith((_) => State = VisualState.Default).SafeFireAndForget(); 
        }
        
        public string WhereToDeliverOrder => "Куда доставить заказ?";
        public string ChooseAddress => "Укажите адрес";
        
        public string CityOrRegionText => "Город или регион";
        public string SelectReceivingTypeText => "Выберите способ получения";
        public string DeliveryText => "Доставка";
        public string PickupText => "Самовывоз";
        public string CarPickupText => "Авто";

        /// <summary>
        /// Like the other setters in this class, equal values are ignored and raise no
        /// notification; string properties compare ordinally.
        /// </summary>
        public string SelectAddressText
        {
            get => _selectAddressText;
            private set
            {
                if(string.Equals(_selectAddressText, value, StringComparison.Ordinal))
                    return;
                
                _selectAddressText = value;
                RaisePropertyChanged(nameof(SelectAddressText));
            }
        }

        public string StreetHouseText => "Улица, дом";

        public bool SelectAddressInformerVisible
        {
            get => _selectAddressInformerVisible;
            private set
            {
                if(_selectAddressInformerVisible == value)
                    return;
            
                _selectAddressInformerVisible = value;
                RaisePropertyChanged(nameof(SelectAddressInformerVisible));
            }
        }
        public string SelectAddressInformerText => "Введите адрес, чтобы\u00A0узнать, сможем\u00A0ли\u00A0мы доставить ваш\u00A0заказ:";

        public string SaveButtonText => "Сохранить";

        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                if(string.Equals(_errorTitle, value, StringComparison.Ordinal))
                    return;
            
                _errorTitle = value;
                RaisePropertyChanged(nameof(ErrorTitle));
            }
        }
        
        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if(string.Equals(_errorMessage, value, StringComparison.Ordinal))
                    return;
            
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }
        
        public string ErrorText => "Произошла ошибка";
        public string Retry => "Повторить";
        public string PickupTitle => "Магазин для самовывоза";
        public string CarPickupTitle => "Магазин для Авто";
        public string NoDeliveryMessage => "По указанному адресу доставка недоступна";
        public string NoPickupStoresMessage => "Увы, в вашем регионе нет доступных магазинов для самовывоза.";
        public string NoCarPickupStoresMessage => "Увы, в вашем регионе нет доступных магазинов для самовывоза.";
        public string CarPickupInfoMessage => "Вы подъедете в\u00A0специальную зону на\u00A0парковке, а\u00A0мы\u00A0принесем заказ";
        public string AddressValidationErrorText => "Не удалось определить местоположение";
        
        
        public string DeliveryTypeTitle => "Выберите тип доставки";
        /// <summary>
        /// Shown only with at least one delivery type, a non-empty address and a check that did not
        /// end in NoDelivery; every setter of these inputs re-raises it. For example, express
        /// visible, Address "Lenina 1" and state HasDelivery give true, while the same with
        /// NoDelivery gives false.
        /// </summary>
        public bool DeliveryTypesBlockVisible => (ExpressDeliveryVisible || StandardDeliveryVisible) && AddressIsNotEmpty && DeliveryCheckState != DeliveryCheckVisualState.NoDelivery;
        public string DeliveryTypeExpressTitle => "Экспресс"; 
        /// <summary>
        /// Zero means no express time is known and yields an empty subtitle; ExpressDeliveryTime 45
        /// gives the express line with "45" inserted after a line break.
        /// </summary>
        public string DeliveryTypeExpressSubtitle => ExpressDeliveryTime == 0 ? "" : $"Доставим\nза {ExpressDeliveryTime} минут";

        public string DeliveryTypeStandardTitle => "Доставка";
        /// <summary>
        /// Empty when no start time was parsed; otherwise the label, a line break,
        /// DeliveryStartDay, " с " and the "HH:mm" time, e.g. day text followed by " с 09:00".
        /// </summary>
        public string DeliveryTypeStandardSubtitle => string.IsNullOrEmpty(DeliveryStartTime) ? "" : "Доступна\n" + DeliveryStartDay + " с " + DeliveryStartTime;

        private bool _standardDeliveryVisible;
        /// <summary>
        /// Also re-raises DeliveryTypesBlockVisible, which depends on this flag.
        /// </summary>
        public bool StandardDeliveryVisible
        {
            get => _standardDeliveryVisible;
            set
            {
                if(_standardDeliveryVisible == value)
                    return;
            
                _standardDeliveryVisible = value;
                RaisePropertyChanged(nameof(DeliveryTypesBlockVisible));
                RaisePropertyChanged(nameof(StandardDeliveryVisible));
            }
        }

        private bool _expressDeliveryVisible;
        public bool ExpressDeliveryVisible
        {
            get => _expressDeliveryVisible;
            set
            {
                if(_expressDeliveryVisible == value)
                    return;
            
                _expressDeliveryVisible = value;
                RaisePropertyChanged(nameof(DeliveryTypesBlockVisible));
                RaisePropertyChanged(nameof(ExpressDeliveryVisible));
            }
        }

        /// <summary>
        /// Follows ChosenDeliveryMethod, not ChosenReceivingMethod, so while pickup is chosen it
        /// still shows the last delivery type's limits; with express, min 500 and free 1500 it
        /// reads "... 500 ₽ ... 1500 ₽".
        /// </summary>
        public string DeliveryTypeMinOrderSumWarningText => ChosenDeliveryMethod == ReceivingMethod.ExpressDelivery ? ExpressTypeMinOrderSumWarningText : StandardDeliveryTypeMinOrderSumWarningText;

        private string ExpressTypeMinOrderSumWarningText => $"Минимальная сумма заказа: {ExpressDeliveryCostMin} ₽. Бесплатная доставка от {ExpressDeliveryCostFree} ₽";
        private string StandardDeliveryTypeMinOrderSumWarningText => $"Минимальная сумма заказа: {StandardDeliveryCostMin} ₽. Бесплатная доставка от {StandardDeliveryCostFree} ₽";

        private int _expressDeliveryCostMin;
        /// <summary>
        /// The cost and time properties are private but still raise notifications for the public
        /// texts built from them; SetupDeliveryView is their only writer.
        /// </summary>
        private int ExpressDeliveryCostMin
        {
            get => _expressDeliveryCostMin;
            set
            {
                if(_expressDeliveryCostMin == value)
                    return;
            
                _expressDeliveryCostMin = value;
                RaisePropertyChanged(nameof(ExpressTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(DeliveryTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(ExpressDeliveryCostMin));
            }
        }
        
        private int _expressDeliveryCostFree;
        private int ExpressDeliveryCostFree
        {
            get => _expressDeliveryCostFree;
            set
            {
                if(_expressDeliveryCostFree == value)
                    return;
            
                _expressDeliveryCostFree = value;
                RaisePropertyChanged(nameof(ExpressTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(DeliveryTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(ExpressDeliveryCostFree));
            }
        }
        
        private int _expressDeliveryTime;
        private int ExpressDeliveryTime
        {
            get => _expressDeliveryTime;
            set
            {
                if(_expressDeliveryTime == value)
                    return;
            
                _expressDeliveryTime = value;
                RaisePropertyChanged(nameof(DeliveryTypeExpressSubtitle));
                RaisePropertyChanged(nameof(ExpressDeliveryTime));
            }
        }
        
        private int   _standardDeliveryCostMin;
        private int StandardDeliveryCostMin
        {
            get => _standardDeliveryCostMin;
            set
            {
                if(_standardDeliveryCostMin == value)
                    return;
            
                _standardDeliveryCostMin = value;
                RaisePropertyChanged(nameof(StandardDeliveryTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(DeliveryTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(StandardDeliveryCostMin));
            }
        }
        
        private int _standardDeliveryCostFree;
        private int StandardDeliveryCostFree
        {
            get => _standardDeliveryCostFree;
            set
            {
                if(_standardDeliveryCostFree == value)
                    return;
            
                _standardDeliveryCostFree = value;
                RaisePropertyChanged(nameof(StandardDeliveryTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(DeliveryTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(StandardDeliveryCostFree));
            }
        }

        /// <summary>
        /// Written by SetupDeliveryView together with DeliveryStartTime; the standard subtitle is
        /// re-raised for each.
        /// </summary>
        private string DeliveryStartDay
        {
            get => _deliveryStartDay;
            set
            {
                if(string.Equals(_deliveryStartDay, value, StringComparison.Ordinal))
                    return;
            
                _deliveryStartDay = value;
                RaisePropertyChanged(nameof(DeliveryTypeStandardSubtitle));
                RaisePropertyChanged(nameof(DeliveryStartDay));
            }
        }
        private string DeliveryStartTime
        {
            get => _deliveryStartTime;
            set
            {
                if(string.Equals(_deliveryStartTime, value, StringComparison.Ordinal))
                    return;
            
                _deliveryStartTime = value;
                RaisePropertyChanged(nameof(DeliveryTypeStandardSubtitle));
                RaisePropertyChanged(nameof(DeliveryStartTime));
            }
        }
        
        public VisualState State
        {
            get => _state;
            private set
            {
                if(_state == value)
                    return;
            
                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }
        
        /// <summary>
        /// Derived from Address and re-raised by its setter.
        /// </summary>
        public bool AddressIsNotEmpty => !string.IsNullOrEmpty(Address);

        public string Address
        {
            get => _address;
            set
            {
                if(string.Equals(_address, value, StringComparison.Ordinal))
                    return;
            
                _address = value;
                RaisePropertyChanged(nameof(AddressIsNotEmpty));
                RaisePropertyChanged(nameof(DeliveryTypesBlockVisible));
                RaisePropertyChanged(nameof(Address));
            }
        }
        
        public string AddressValidationText
        {
            get => _addressValidationText;
            private set
            {
                if(string.Equals(_addressValidationText, value, StringComparison.Ordinal))
                    return;
            
                _addressValidationText = value;
                RaisePropertyChanged(nameof(AddressValidationText));
            }
        }

        
        public DeliveryCheckVisualState DeliveryCheckState
        {
            get => _deliveryCheckState;
            private set
            {
                if(_deliveryCheckState == value)
                    return;

                _deliveryCheckState = value;
                RaisePropertyChanged(nameof(DeliveryTypesBlockVisible));  
                RaisePropertyChanged(nameof(DeliveryCheckState));
            }
        }
        
        /// <summary>
        /// Choosing Delivery or ExpressDelivery also updates ChosenDeliveryMethod; choosing pickup
        /// leaves the last delivery type intact.
        /// </summary>
        public ReceivingMethod ChosenReceivingMethod
        {
            get => _chosenReceivingMethod;
            set
            {
                if(_chosenReceivingMethod == value)
                    return;
            
                _chosenReceivingMethod = value;
                RaisePropertyChanged(nameof(ChosenReceivingMethod));
                if (_chosenReceivingMethod.IsDelivery())
                {
                    ChosenDeliveryMethod = _chosenReceivingMethod;
                }
            }
        }
        
        /// <summary>
        /// Also re-raises the minimum-order warning, whose wording depends on which delivery type
        /// is chosen.
        /// </summary>
        public ReceivingMethod ChosenDeliveryMethod
        {
            get => _chosenDeliveryMethod;
            set
            {
                if(_chosenDeliveryMethod == value)
                    return;

                _chosenDeliveryMethod = value;
                RaisePropertyChanged(nameof(DeliveryTypeMinOrderSumWarningText));
                RaisePropertyChanged(nameof(ChosenDeliveryMethod));
            }
        }

        /// <summary>
        /// The store lists are normally changed in place (ReplaceRange, Clear, AddRange) with an
        /// explicit notification, not swapped through these setters.
        /// </summary>
        public ObservableRangeCollection<StoreItemViewModel> PickUpStores
        {
            get => _pickUpStores;
            set
            {
                if(Equals(PickUpStores, value))
                    return;
                
                _pickUpStores = value;
                RaisePropertyChanged(nameof(PickUpStores));
            }
        }

        public ObservableRangeCollection<StoreItemViewModel> CarPickUpStores
        {
            get => _carPickUpStores;
            set
            {
                if(Equals(CarPickUpStores, value))
                    return;
                
                _carPickUpStores = value;
                RaisePropertyChanged(nameof(CarPickUpStores));
            }
        }

        public ObservableRangeCollection<StoreItemViewModel> DeliveryStores
        {
            get => _deliveryStores;
            set
            {
                if(Equals(DeliveryStores, value))
                    return;
                _deliveryStores = value;
                RaisePropertyChanged(nameof(DeliveryStores));
            }
        }

        public string SelectedCityName
        {
            get => _selectedCityName;
            private set
            {
                if(string.Equals(_selectedCityName, value, StringComparison.Ordinal))
                    return;
            
                _selectedCityName = value;
                RaisePropertyChanged(nameof(SelectedCityName));
            }
        }
        
        public string SelectedCityId
        {
            get => _selectedCityId;
            private set
            {
                if(string.Equals(_selectedCityId, value, StringComparison.Ordinal))
                    return;
            
                _selectedCityId = value;
                RaisePropertyChanged(nameof(SelectedCityId));
            }
        }
        
        /// <summary>
        /// Index into the selected receiving method's AllCities list, used by the city selector and
        /// by SetSelectedCityPosition.
        /// </summary>
        public int SelectedCityPosition
        {
            get => _selectedCityPosition;
            set
            {
                if(_selectedCityPosition == value)
                    return;
            
                _selectedCityPosition = value;
                RaisePropertyChanged(nameof(SelectedCityPosition));
            }
        }
        
        public bool DeliveryAvailable
        {
            get => _deliveryAvailable;
            private set
            {
                if(_deliveryAvailable == value)
                    return;
            
                _deliveryAvailable = value;
                RaisePropertyChanged(nameof(DeliveryAvailable));
            }
        }
        
        public bool PickupAvailable
        {
            get => _pickupAvailable;
            private set
            {
                if(_pickupAvailable == value)
                    return;
                
                _pickupAvailable = value;
                RaisePropertyChanged(nameof(PickupAvailable));
            }
        }

        public bool CarPickupAvailable
        {
            get => _carPickupAvailable;
            private set
            {
                if(_carPickupAvailable == value)
                    return;
                
                _carPickupAvailable = value;
                RaisePropertyChanged(nameof(CarPickupAvailable));
            }
        }
        
        public bool SaveEnabled

        {
            get => _saveEnabled;
            private set
            {
                if(_saveEnabled == value)
                    return;
            
                _saveEnabled = value;
                RaisePropertyChanged(nameof(SaveEnabled));
            }
        }

        /// <summary>
        /// Builds the list of city names and the current position, then hands both to the city
        /// selector through its command.
        /// </summary>
        public void OpenCityOrRegionSelector()
        {
            var cities = _addressContext.SelectedReceivingMethod.AllCities.Select(x => x.Name).ToList();
            SelectedCityPosition = SelectedReceivingMethodItemViewModelData.SelectedCityPosition;
            OpenCitySelectorCommand.Trigger(new CitySelectorViewModel.Parameter(cities,SelectedCityPosition));
        }

        /// <summary>
        /// Applies a city index to the address context and mirrors name, FIAS id and address text
        /// into the view. manual=false leaves an earlier manual flag set, since it only sets the
        /// flag to true. emptyAddress clears Address; otherwise it takes the saved delivery address
        /// line, or "" when there is none.
        /// </summary>
        public void SetSelectedCityPosition(int position, bool manual = true, bool setDefaultStore = true, bool emptyAddress = false)
        {
            _addressContext.SetCity(position);
            SelectedCityPosition = position;
            SelectedCityName = _addressContext.SelectedReceivingMethod.SelectedCity.Name;
            SelectedCityId = _addressContext.SelectedReceivingMethod.SelectedCity.FiasId;
            _emptyAddressWhenRegionChange = emptyAddress;
            Address = (!emptyAddress ? _ecomContext.DeliveryAddress?.AddressLine : string.Empty) ?? string.Empty;
            if (manual)
            {
                _regionSelectedManually = true;
            }
            // A new city invalidates the previous delivery check result, so the state goes back to
            // None before the store lists are rebuilt.
            DeliveryCheckState = DeliveryCheckVisualState.None;
            UpdateStoresAfterChangingCity();
            // Keeps the current store when its city FIAS id matches the default store's; this also
            // returns when both stores are null, because null equals null.
            if (SelectedReceivingMethodItemViewModelData.SelectedStore?.Store.City.FiasId == SelectedReceivingMethodItemViewModelData.DefaultStore?.Store.City.FiasId)
                return;
            
            if (setDefaultStore)
            {
                var defaultStore = SelectedReceivingMethodItemViewModelData.DefaultStore;
                if (defaultStore != null) SelectStore(defaultStore);
            }
        }
        
        /// <summary>
        /// Passes the current address text and the selected city's child FIAS ids to the address
        /// suggestion screen.
        /// </summary>
        public void OpenAddressSuggester()
        {
            OpenAddressSuggestorCommand.Trigger(new AddressSuggestionViewModel.Parameter(
                Address, 
                SelectedReceivingMethodItemViewModelData.SelectedCity.ChildFiasIds));
        }

        /// <summary>
        /// Clears any validation message, remembers the address for retry and save, shows its line,
        /// and starts the store search without awaiting it.
        /// </summary>
        public void OnAddressSuggestionSelected(Addresses.DeliveryAddress address)
        {
            AddressValidationText = null;
            _lastSelectedAddressModel = address;
            Address = _lastSelectedAddressModel.AddressLine;
            AddFindStoresToQueue(address, CancellationToken.None).SafeFireAndForget();
        }

        public void OnLocateRegionAndDeliveryAddressClicked()
        {
            _locateRegionAndDeliveryAddressSubject.OnNext(Unit.Default);
        }

        public void OnStoreSelected(StoreItemViewModel storeItemViewModel)
        {
            SelectStore(storeItemViewModel);
        }

        public void OnClose()
        {
            _closeInputSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Logs the save tap to analytics before queuing the save, so every tap is counted even if
        /// the pipeline folds several into one save.
        /// </summary>
        public void OnSaveClick()
        {
            const string eventName = "main_delivery_adress_tap_on_save_adress";
            Firebase.ButtonClick(eventName);
            
            _saveSubject.OnNext(Unit.Default);
        }
        
        public void OnRetryDeliveryCheck()
        {
            _deliveryCheckSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// Permission is requested first so both location reads below can use it.
        /// </summary>
        private async Task InitAddressViewModel()
        {
            await _locationProvider.GetPermissionAsync();

            // The two reads start together: the high-accuracy result sets up shops and cities and
            // the default-accuracy result locates the region. WhenAll ensures .Result below does
            // not block.
            var locationHighTask = GetLocation(GeolocationAccuracy.High);
            var locationLowTask = GetLocation(GeolocationAccuracy.Default);

            await Task.WhenAll(locationHighTask, locationLowTask);

            await SetupShopsAndCities(locationHighTask.Result);
            await TryLocateRegionAndStore(locationLowTask.Result);
        }
        
        /// <summary>
        /// Task.Yield makes the method return to its caller before the provider is called, so both
        /// reads in InitAddressViewModel start concurrently; each read has a 5 second timeout.
        /// </summary>
        private async Task<Result<Location, DomainError>> GetLocation(GeolocationAccuracy accuracy)
        {
            await Task.Yield();
            return await _locationProvider.GetLocation(false, accuracy, TimeSpan.FromSeconds(5));
        }
        
        /// <summary>
        /// Shops and cities are always set up, with a null location when the read failed; the
        /// failure also schedules a snackbar one second later and fills the error texts from the
        /// translator.
        /// </summary>
        private async Task SetupShopsAndCities(Result<Location, DomainError> locationResult)
        {
            if (locationResult.IsSuccess)
            {
                await _addressContext.SetupShopsAndCities(ChosenReceivingMethod, locationResult.Value).ConfigureAwait(true);
            }
            else
            {
                await _addressContext.SetupShopsAndCities(ChosenReceivingMethod, null).ConfigureAwait(true);
                Task.Delay(1000).ContinueWith((_) => _infoMessageService.ShowSnackbar(WeDontKnowWhereYouAre, SnackbarImage.Error)).SafeFireAndForget();
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(locationResult.Error);
            }            
        }

        /// <summary>
        /// A store chosen manually earlier wins over geolocation; otherwise the region is located
        /// from the location, and any failure falls back to the active store and its city.
        /// </summary>
        private async Task TryLocateRegionAndStore(Result<Location, DomainError> locationResult)
        {
            await Task.Yield();
            
            if (_ecomContext.IsStoreSelectedManually)
            {
                SetDefaultActiveRegionAndStore();
            }
            else
            {
                await TryLocateRegionAtStart(locationResult).OnFailure((_) =>
                {
                    SetDefaultActiveRegionAndStore();
                });
            }
        }
    
        /// <summary>
        /// Cancels the previous lookup's token before starting a new one, so a search still waiting
        /// in the queue or finishing from an older method change drops its result.
        /// </summary>
        private async Task OnChangeReceivingMethod(ReceivingMethod receivingMethod)
        {
            _changeReceivingMethodCancellationTokenSource?.Cancel();
            _addressContext.SetReceivingMethod(receivingMethod);
            
            // A lookup is started only for delivery methods with a saved address that was not
            // emptied by a region change; all other cases just recompute whether save is allowed.
            if (receivingMethod.IsDelivery() &&
                _ecomContext.DeliveryAddress != null &&
                !_emptyAddressWhenRegionChange)
            {
                // Save is disabled for the whole lookup and re-enabled by
                // FindAvailableDeliveryStore only after a successful search.
                SaveEnabled = false;
                _changeReceivingMethodCancellationTokenSource = new CancellationTokenSource();
                State = VisualState.InProgress;
                await SetAddressAndFindStoresIfNeeded(_changeReceivingMethodCancellationTokenSource.Token);
                State = VisualState.Default;
            }
            else
            {
                SaveEnabled = GetSaveButtonState();
            }

            if (receivingMethod == ReceivingMethod.Pickup)
            {
                Firebase.ButtonClick("main_delivery_adress_tap_on_pickup");
            }
        }

        /// <summary>
        /// Forwards a delivery-type change to the address context with no store search.
        /// </summary>
        private async Task OnChangeDeliveryMethod(ReceivingMethod receivingMethod)
        {
            _addressContext.SetReceivingMethod(receivingMethod);
        }

        private CancellationTokenSource _changeReceivingMethodCancellationTokenSource;
        private bool _isFirstTimeAddressSelection;

        /// <summary>
        /// Fills an empty Address from the saved delivery address, then stops when there is still
        /// no text or no saved address. Otherwise it prefers the last picked suggestion over the
        /// saved address for the search.
        /// </summary>
        private Task SetAddressAndFindStoresIfNeeded(CancellationToken cancellationToken)
        {
            if (String.IsNullOrEmpty(Address)) Address = _ecomContext.DeliveryAddress?.AddressLine ?? string.Empty;
            if (string.IsNullOrEmpty(Address) || _ecomContext.DeliveryAddress == null)
            {
                return Task.CompletedTask;
            }

            SelectAddressText = WhereToDeliverOrder;
            SelectAddressInformerVisible = false;
            return AddFindStoresToQueue(_lastSelectedAddressModel ?? _ecomContext.DeliveryAddress, cancellationToken);
        }
        
        /// <summary>
        /// Recomputes availability flags at once but fills the pickup lists on the main thread,
        /// because the collections are bound to the UI. Delivery counts as available when either
        /// standard or express stores exist.
        /// </summary>
        private void UpdateStoresAfterChangingCity()
        {
            if (_addressContext.SelectedReceivingMethod == null)
                return;
            
            DeliveryAvailable = _addressContext.GetStores(ReceivingMethod.Delivery).Any()
                                || _addressContext.GetStores(ReceivingMethod.ExpressDelivery).Any();
            var pickupStores = _addressContext.GetStores(ReceivingMethod.Pickup);
            PickupAvailable = pickupStores.Any();
            // Notification is raised explicitly after ReplaceRange so the PickUpStores binding
            // refreshes even though the collection instance is unchanged.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PickUpStores.ReplaceRange(pickupStores);
                RaisePropertyChanged(nameof(PickUpStores));
            });
            
            var carPickupStore = _addressContext.GetStores(ReceivingMethod.CarPickup);
            CarPickupAvailable = carPickupStore.Any();
            MainThread.BeginInvokeOnMainThread(() =>
            {
                CarPickUpStores.ReplaceRange(carPickupStore);
                RaisePropertyChanged(nameof(CarPickUpStores));
            });

            SaveEnabled = GetSaveButtonState();
        }

        /// <summary>
        /// Lets the selected receiving method item decide from the chosen delivery type and the
        /// current address text.
        /// </summary>
        private bool GetSaveButtonState()
        {
            return SelectedReceivingMethodItemViewModelData.IsSaveButtonEnabled(ChosenDeliveryMethod, Address);
        }
        
        /// <summary>
        /// Marks the given item selected, stores it in the address context, and re-flags all three
        /// lists by store Id so only items with that Id stay selected. The given item may not
        /// belong to any list, which is why its own flag is set directly.
        /// </summary>
        private void SelectStore(StoreItemViewModel storeItemViewModel)
        {
            void SelectStoreInList(IEnumerable<StoreItemViewModel> stores, StoreItemViewModel selectedStore)
            {
                foreach (var store in stores)
                {
                    store.Selected = store.Store.Id == selectedStore.Store.Id;
                }
            }
            
            storeItemViewModel.Selected = true;
            _addressContext.SetStore(storeItemViewModel);
            
            SelectStoreInList(PickUpStores, storeItemViewModel);
            SelectStoreInList(CarPickUpStores, storeItemViewModel);
            SelectStoreInList(DeliveryStores, storeItemViewModel);
            SaveEnabled = GetSaveButtonState();
        }

        /// <summary>
        /// Wraps the search in a delegate so the queue decides when it starts; callers get the
        /// queue's task back.
        /// </summary>
        private Task AddFindStoresToQueue(Addresses.DeliveryAddress address, CancellationToken cancellationToken)
        {
            return _findAvailableStoresQueue.Enqueue(() => FindAvailableDeliveryStore(address, cancellationToken));
        }
        
        /// <summary>
        /// Save is disabled before anything else, so a cancelled search also leaves it disabled.
        /// The token is checked before and after the finder call but is not passed to the finder,
        /// so a cancelled search still waits for it and then discards the result.
        /// </summary>
        private async Task FindAvailableDeliveryStore(Addresses.DeliveryAddress address, CancellationToken cancellationToken)
        {
            SaveEnabled = false;
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            DeliveryCheckState = DeliveryCheckVisualState.InProgress;
            State = VisualState.InProgress;
            var result = await _availableDeliveryStoresFinder.FindAllStores(address);
            if (cancellationToken.IsCancellationRequested)
            {
                State = VisualState.Default;
                return;
            }

            // Success fills the delivery view and re-enables save if the rules allow it; failure
            // sets NoDelivery or Error and clears the selected store.
            if (result.IsSuccess)
            {
                SetupDeliveryView(result.Value);
                SaveEnabled = GetSaveButtonState();
            }
            else
            {
                SetupDeliveryViewError(result.Error);
            }
            // Progress stays visible for a further 300 ms after the result is applied before the
            // screen returns to Default.
            await Task.Delay(300).ContinueWith(_ => State = VisualState.Default);
        }

        /// <summary>
        /// Sets up the delivery block from the found stores: one default store supplies visibility,
        /// costs and start time, all stores go into DeliveryStores, and the default store is
        /// selected.
        /// </summary>
        private void SetupDeliveryView(List<Store> stores)
        {
            DeliveryCheckState = DeliveryCheckVisualState.HasDelivery;

            // Preference order: a store with both express-with-time-period and standard delivery,
            // then one with either, then the first store; an empty list gives null. For stores A
            // (express only) and B (both), B wins.
            var defaultStore = stores.FirstOrDefault(s => s.HasExpressDeliveryWithTimePeriod && s.HasDelivery)
                               ?? stores.FirstOrDefault(s => s.HasExpressDeliveryWithTimePeriod || s.HasDelivery) 
                               ?? stores.FirstOrDefault();

            ExpressDeliveryVisible = defaultStore?.HasExpressDeliveryWithTimePeriod ?? false;
            StandardDeliveryVisible = defaultStore?.HasDelivery ?? false;
            // With no default store every cost and the express time fall back to 0, which empties
            // the express subtitle.
            ExpressDeliveryCostMin = defaultStore?.ExpressCostMin ?? 0;
            ExpressDeliveryCostFree = defaultStore?.ExpressCostFree ?? 0;
            ExpressDeliveryTime = defaultStore?.ExpressDeliveryTime ?? 0;
            StandardDeliveryCostFree = defaultStore?.MinCosts.MinCostForFreeDelivery ?? 0;
            StandardDeliveryCostMin = defaultStore?.MinCosts.GetMinCost(ReceivingMethod.Delivery,false) ?? 0;
            // An unparsable or missing start time leaves both day and time empty, which empties
            // the standard subtitle; a parsed "…T09:00…" gives "09:00".
            var startTimeSucceed = DateTimeOffset.TryParse(defaultStore?.DeliveryStartTime ?? "", out var startTime);
            DeliveryStartDay = startTimeSucceed ? startTime.GetTodayTomorrowOrDate() : string.Empty;
            DeliveryStartTime = startTimeSucceed ? startTime.ToString("HH:mm") : string.Empty;

            // Raised even when no cost changed, so the warning text also follows a
            // ChosenDeliveryMethod set elsewhere.
            RaisePropertyChanged(nameof(DeliveryTypeMinOrderSumWarningText));
            
            // The item is flagged selected when the default store is already the context's
            // selected store.
            var selectedStore = defaultStore == null ? null : new StoreItemViewModel(defaultStore, SelectedReceivingMethodItemViewModelData.SelectedStore?.Store?.Id == defaultStore.Id);
            // The list is rebuilt with every item unselected; SelectStore below re-flags it by Id.
            DeliveryStores.Clear();
            DeliveryStores.AddRange(stores
                .Select(x => new StoreItemViewModel(x, false)));
            RaisePropertyChanged(nameof(DeliveryStores));
            if (selectedStore != null)
            {
                SelectStore(selectedStore);
                // First cannot miss here, because defaultStore was taken from the same stores list
                // that filled DeliveryStores.
                DeliveryStores.First(x => x.Store.Id == selectedStore.Store.Id).Selected = true;
            }

            // When exactly one delivery type is offered, that type becomes the chosen method; with
            // both or neither the choice stays and its notification is raised again. Standard true
            // and express false give Delivery.
            if (StandardDeliveryVisible ^ ExpressDeliveryVisible)
            {
                if (StandardDeliveryVisible) ChosenReceivingMethod = ReceivingMethod.Delivery;
                if (ExpressDeliveryVisible) ChosenReceivingMethod = ReceivingMethod.ExpressDelivery;
            }
            else
            {
                RaisePropertyChanged(nameof(ChosenReceivingMethod));
            }
        }
       
        /// <summary>
        /// Only NoStoreForDelivery counts as "no delivery" and shows the address message; other
        /// errors show the error state, from which OnRetryDeliveryCheck can retry. In both cases
        /// the selected store is cleared.
        /// </summary>
        private void SetupDeliveryViewError(DomainError domainError)
        {
            DeliveryCheckState = domainError is NoStoreForDelivery ? DeliveryCheckVisualState.NoDelivery : DeliveryCheckVisualState.Error;
            if (DeliveryCheckState == DeliveryCheckVisualState.NoDelivery)
            {
                AddressValidationText = NoDeliveryMessage;
            }
            SelectedReceivingMethodItemViewModelData.SelectStore(null);
        }
        
        /// <summary>
        /// Falls back to the context's active store: its city fills name and id, the lists are
        /// rebuilt, and the active store is selected through a new item flagged as selected.
        /// </summary>
        private void SetDefaultActiveRegionAndStore()
        {
            SelectedCityName = _ecomContext.ActiveStore.City.Name;
            SelectedCityId = _ecomContext.ActiveStore.City.FiasId;
            UpdateStoresAfterChangingCity();
            SelectStore(new StoreItemViewModel(_ecomContext.ActiveStore ,true));
        }

        /// <summary>
        /// Returns a failure when the locator finds no region, which makes TryLocateRegionAndStore
        /// use the active store. A found region is applied as a non-manual city choice that keeps
        /// the address.
        /// </summary>
        private async Task<Result> TryLocateRegionAtStart(Result<Location, DomainError> locationResult)
        {
            var regionPosition = await _regionLocator.GetSelectedRegionPosition(locationResult);
            if (!regionPosition.HasValue)
                return Result.Failure("unknown");
            SetSelectedCityPosition(regionPosition.Value, false, emptyAddress: false);
            // When the locator says the address must be emptied for the chosen method, the address
            // is cleared and flagged, so the later OnChangeReceivingMethod run from Start skips
            // the lookup; delivery methods also get save disabled.
            if (_regionLocator.NeedToEmptyAddress(ChosenReceivingMethod))
            {
                Address = string.Empty;
                _emptyAddressWhenRegionChange = true;
                if (ChosenReceivingMethod.IsDelivery())
                {
                    SaveEnabled = false;
                }
            }
                       
            return Result.Success();
        }
        
        /// <summary>
        /// Handles the locate button: a failed geolocation clears the address and delivery stores,
        /// shows the validation text and disables save.
        /// </summary>
        private async Task LocateRegionAndDeliveryAddress()
        {
            State = VisualState.InProgress;
            var addressLocationResult = await _geolocateAddressUseCase.Execute();
            State = VisualState.Default;
            if (addressLocationResult.IsFailure)
            {
                SaveEnabled = false;
                Address = string.Empty;
                AddressValidationText = AddressValidationErrorText;
                DeliveryStores.Clear();
                RaisePropertyChanged(nameof(DeliveryStores));
                return;
            }

            // The city switch happens before the validity check, so an invalid address still moves
            // the city and may select its default store.
            var position = await _regionLocator.GetSelectedRegionPosition(addressLocationResult);
            if (position.HasValue)
            {          
                SetSelectedCityPosition(position.Value, false);
            }
            var address = addressLocationResult.Value;
            
            if (!address.IsValid)
            {
                SaveEnabled = false;
                AddressValidationText = AddressValidationErrorText;
                return;
            }
            
            // Looks up the city whose FIAS id equals the address region GUID and updates only the
            // visible position; when none matches, the position stays as it was.
            var city = SelectedReceivingMethodItemViewModelData.AllCities.FirstOrDefault(x => x.FiasId == address.RegionGuid.ToString());
            if (city != null)
            {
                SelectedCityPosition = SelectedReceivingMethodItemViewModelData.AllCities.IndexOf(city);
            }

            // A geolocated address counts as an automatic region choice.
            _regionSelectedManually = false;
            // Address is cleared first because its setter ignores equal values; this way
            // OnAddressSuggestionSelected always raises a change, even for the same address line.
            Address = string.Empty;
            OnAddressSuggestionSelected(address);
        }
        
        /// <summary>
        /// State is InProgress for the whole save and returns to Default at the end in every
        /// branch, including when only the popup is opened.
        /// </summary>
        private async Task Save()
        {
            State = VisualState.InProgress;
            
            var currentStore = _ecomContext.ActiveStore.Id;
            var newStore = SelectedReceivingMethodItemViewModelData.SelectedStore?.Store.Id;
            
            // A non-empty cart combined with a store change, including no selected store at all,
            // goes to the cart-change popup with everything needed to finish the change there;
            // otherwise the change is applied here.
            if (_cart.TotalItemsQty > 0 && currentStore != newStore)
            {
                OpenPopupChangeCartItemsCommand.Trigger(new ChangeCartItemsPopupViewModel.Parameter(SelectedReceivingMethodItemViewModelData.ReceivingMethod, _regionSelectedManually, _isFirstTimeAddressSelection, _lastSelectedAddressModel, _parameter.ProductOffer));
            }
            else
            {
                var store = _addressContext.SelectedReceivingMethod.SelectedStore.Store;
                var receivingMethod = _addressContext.SelectedReceivingMethod.ReceivingMethod;
                var result = await _addressChanger.Change(store, receivingMethod, _regionSelectedManually, _isFirstTimeAddressSelection, _parameter.ProductOffer, _lastSelectedAddressModel);
                // A failed change shows its error in a snackbar and keeps the screen open; success
                // closes it.
                if (result.IsFailure)
                {    
                    _infoMessageService.ShowSnackbar(result.Error, SnackbarImage.Error);
                }

            
                else
                {
                    CloseCommand.Trigger();
                }
            }
            State = VisualState.Default;
        }
    }
}
