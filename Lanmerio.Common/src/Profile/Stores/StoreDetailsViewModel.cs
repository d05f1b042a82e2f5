/*
 * Loads one store by id and exposes its details as bindable text and state for a store details
 * screen. Start reads the device position first; LoadStore then fetches the store from cache or
 * API and moves State through InProgress to Error or Default. On success it copies the model into
 * change-notifying properties and rebuilds the service item list. The device position and the
 * store's coordinates together give the distance text. User actions either go straight to the
 * navigation service (calling) or push parameters into subjects that the view observes for the
 * services popup, route building and public transport navigation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common.Location;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Stores.Models;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.AdminTool;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Profile.Stores
{
    public class StoreDetailsViewModel : ScreenViewModel
    {
        /// <summary>
        /// Screen modes driven by LoadStore: InProgress while fetching, Error when the repository
        /// call fails, Default after a successful load; Default is also the initial value.
        /// </summary>
        public enum VisualState
        {
            InProgress = 0,
            Default = 1,
            Error = 2
        }

        public const int DescriptionMaxLenght = 165;
        private readonly Parameter _parameter;
        private readonly IStoreRepository _storeRepository;
        private readonly DefaultErrorTranslator _defaultErrorTranslator;
        private readonly ILocationService _locationService;
        private readonly INavigationService _navigationService;
        private readonly IAdminContext _adminContext;

        /// <summary>
        /// Builds one service row view model from a service model, handing it the disposable
        /// collection it should register its disposables with.
        /// </summary>
        private readonly Func<FullStoreServiceModel, ICollection<IDisposable>, StoreDetailsServicesItemViewModel>
            _viewModelFactory;

        /// <summary>
        /// These three subjects receive values from OpenPopupServices, BuildRoute and
        /// NavigateToPublicTransport and are exposed to the view only through the observables
        /// further down.
        /// </summary>
        private readonly Subject<StoreDetailsServicesViewModel.Parameter> _navigatePopupServices = new Subject<StoreDetailsServicesViewModel.Parameter>();
        private readonly Subject<Location> _buildRouteCommand = new Subject<Location>();
        private readonly Subject<PublicTransportViewModel.Parameter> _navigateToPublicTransportCommand = new Subject<PublicTransportViewModel.Parameter>();

        /// <summary>
        /// Starts as an empty model rather than null, so computed properties and user actions have
        /// something to read before the first successful load; a failed load leaves the previous
        /// value in place.
        /// </summary>
        private FullStoreModel _store = new FullStoreModel();
        /// <summary>
        /// Assigned in Start before LoadStore runs; when it is null, IsLocationGetted becomes false
        /// and the distance text stays empty.
        /// </summary>
        private Location _currentGeoPosition;

        private VisualState _state = VisualState.Default;
        private string _nameText = string.Empty;
        private string _storeTypeText = string.Empty;
        private string _distanceText = string.Empty;
        private string _addressText = string.Empty;
        private string _scheduleText = string.Empty;
        private string _servicesLabel = string.Empty;
        private string _descriptionText = string.Empty;
        /// <summary>
        /// Initial map camera: zoom 11 with zero azimuth and tilt.
        /// </summary>
        private float _mapZoom = 11f;
        private float _azimuth;
        private float _tilt;
        private string _errorMessage = string.Empty;
        private string _errorHint = string.Empty;
        private bool _isLocationGetted;
        private Location _storeLocation;

        /// <summary>
        /// Falls back to an empty string when the app config, its maps section or the key itself is
        /// absent, so a binding gets an empty key instead of null.
        /// </summary>
        public string YandexMapKey => _adminContext.AppConfig?.YandexMapsModel?.ApiKey ?? string.Empty;
        public ObservableRangeCollection<StoreDetailsServicesItemViewModel> Services { get; } = new ObservableRangeCollection<StoreDetailsServicesItemViewModel>();

        public StoreDetailsViewModel(
            Parameter parameter,
            IStoreRepository storeRepository,
            DefaultErrorTranslator defaultErrorTranslator,
            ILocationService locationService,
            Func<FullStoreServiceModel,ICollection<IDisposable>,StoreDetailsServicesItemViewModel> viewModelFactory,
            INavigationService navigationService,
            IAdminContext adminContext)
        {
            _parameter = parameter;
            _storeRepository = storeRepository;
            _defaultErrorTranslator = defaultErrorTranslator;
            _locationService = locationService;
            _viewModelFactory = viewModelFactory;
            _navigationService = navigationService;
            _adminContext = adminContext;
        }

        /// <summary>
        /// Like the other settable properties below, the setter raises PropertyChanged only when
        /// the value actually changes, so assigning the same value again causes no view update.
        /// </summary>
        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        /// <summary>
        /// These two have no backing field and are computed from _store, so SetProperties raises
        /// their change notifications by hand after a new store is loaded.
        /// </summary>
        public bool IsPublicTransportExist => !string.IsNullOrEmpty(_store?.PublicTransport);
        public bool IsScheduleExist => !string.IsNullOrEmpty(_store?.Schedule);

        /// <summary>
        /// Fixed display strings for labels and buttons; they never change, so no notifications are
        /// raised for them.
        /// </summary>
        public string AddressLabel => "Адрес";
        public string BuildRouteLabel => "Построить маршрут";
        public string ExternalAppChooseText => "Открыть с помощью приложения";
        public string PublicTransportLabel => "Общественный транспорт";
        public string ScheduleLabel => "Часы работы";
        public string AllServicesLabel => "Все";
        public string DescriptionLabel => "Описание";
        public string DescriptionMoreText => "Еще";
        public string ContactsLabel => "Связаться с нами";
        public string CallLabel => "Позвонить";
        public string WriteLabel => "Написать";
        public string ErrorButtonText => "Обновить";

        public string NameText
        {
            get => _nameText;
            private set
            {
                if (string.Equals(_nameText, value))
                {
                    return;
                }

                _nameText = value;
                RaisePropertyChanged(nameof(NameText));
            }
        }

        public string StoreTypeText
        {
            get => _storeTypeText;
            private set
            {
                if (string.Equals(_storeTypeText, value))
                {
                    return;
                }

                _storeTypeText = value;
                RaisePropertyChanged(nameof(StoreTypeText));
            }
        }

        public string DistanceText
        {
            get => _distanceText;
            private set
            {
                if (string.Equals(_distanceText, value))
                {
                    return;
                }

                _distanceText = value;
                RaisePropertyChanged(nameof(DistanceText));
            }
        }

        public string AddressText
        {
            get => _addressText;
            private set
            {
                if (string.Equals(_addressText, value))
                {
                    return;
                }

                _addressText = value;
                RaisePropertyChanged(nameof(AddressText));
            }
        }

        public string ScheduleText
        {
            get => _scheduleText;
            private set
            {
                if (string.Equals(_scheduleText, value))
                {
                    return;
                }

                _scheduleText = value;
                RaisePropertyChanged(nameof(ScheduleText));
            }
        }

        public string ServicesLabel
        {
            get => _servicesLabel;
            private set
            {
                if (string.Equals(_servicesLabel, value))
                {
                    return;
                }

                _servicesLabel = value;
                RaisePropertyChanged(nameof(ServicesLabel));
            }
        }

        public string DescriptionText
        {
            get => _descriptionText;
            private set
            {
                if (string.Equals(_descriptionText, value))
                {
                    return;
                }

                _descriptionText = value;
                RaisePropertyChanged(nameof(DescriptionText));
            }
        }

        public float MapZoom
        {
            get => _mapZoom;
            private set
            {
                if (_mapZoom == value)
                {
                    return;
                }

                _mapZoom = value;
                RaisePropertyChanged(nameof(MapZoom));
            }
        }

        public float Azimuth
        {
            get => _azimuth;
            private set
            {
                if (_azimuth == value)
                {
                    return;
                }

                _azimuth = value;
                RaisePropertyChanged(nameof(Azimuth));
            }
        }

        public float Tilt
        {
            get => _tilt;
            private set
            {
                if (_tilt == value)
                {
                    return;
                }

                _tilt = value;
                RaisePropertyChanged(nameof(Tilt));
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value))
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public string ErrorHint
        {
            get => _errorHint;
            private set
            {
                if (string.Equals(_errorHint, value))
                {
                    return;
                }

                _errorHint = value;
                RaisePropertyChanged(nameof(ErrorHint));
            }
        }

        /// <summary>
        /// True when Start obtained a device position; GetDistanceText reads it, so it has to be
        /// set before DistanceText.
        /// </summary>
        public bool IsLocationGetted
        {
            get => _isLocationGetted;
            private set
            {
                if (Equals(_isLocationGetted, value))
                {
                    return;
                }

                _isLocationGetted = value;
                RaisePropertyChanged(nameof(IsLocationGetted));
            }
        }

        public Location StoreLocation
        {
            get => _storeLocation;
            private set
            {
                if (Equals(_storeLocation, value))
                {
                    return;
                }

                _storeLocation = value;
                RaisePropertyChanged(nameof(StoreLocation));
            }
        }

        /// <summary>
        /// The view subscribes to these to carry out navigation; each passes its subject's values
        /// through Debounce(300).
        /// </summary>
        public IObservable<StoreDetailsServicesViewModel.Parameter> OpenPopupServicesCommand => _navigatePopupServices.Debounce(300);
        public IObservable<Location> BuildRouteCommand => _buildRouteCommand.Debounce(300);
        public IObservable<PublicTransportViewModel.Parameter> NavigateToPublicTransportCommand => _navigateToPublicTransportCommand.Debounce(300);

        /// <summary>
        /// The order matters: the position must be known before LoadStore, because SetProperties
        /// uses it to set IsLocationGetted and to compute the distance.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();
            _currentGeoPosition = await _locationService.GetGeoPosition();
            await LoadStore();
        }

        /// <summary>
        /// Can be called again to reload the store; each call sets InProgress first and ends in
        /// either Error or Default.
        /// </summary>
        public async Task LoadStore()
        {
            State = VisualState.InProgress;
            var result = await _storeRepository.FromCacheOrApiAsync(_parameter.StoreId);

            // On failure the translator returns a message and hint pair for the error view;
            // _store, the text properties and Services keep their previous values.
            if (result.IsFailure)
            {
                State = VisualState.Error;
                var (item1, item2) = _defaultErrorTranslator.Translate(result.Error);
                ErrorMessage = item1;
                ErrorHint = item2;
                return;
            }

            _store = result.Value;
            SetProperties();
            // Service rows are rebuilt only when the store lists services; each row is made by the
            // factory and given CloseDisposable to register its disposables with.
            if (_store.Services.Any())
            {
                Services.ReplaceRange(_store.Services.Select(c => _viewModelFactory(c, CloseDisposable)));
            }

            State = VisualState.Default;
        }

        /// <summary>
        /// Sends the whole current store to the services popup through the subject behind
        /// OpenPopupServicesCommand.
        /// </summary>
        public void OpenPopupServices()
        {
            _navigatePopupServices.OnNext(new StoreDetailsServicesViewModel.Parameter(_store));
        }

        /// <summary>
        /// Copies the loaded store into the bindable properties; StoreLocation and IsLocationGetted
        /// are assigned before DistanceText because GetDistanceText reads both.
        /// </summary>
        private void SetProperties()
        {
            NameText = _store.Name;
            StoreTypeText = _store.StoreFormat;
            AddressText = _store.Address;
            ScheduleText = _store.Schedule;
            // Without a store format the label is a fixed word; otherwise the lowercased format is
            // inserted into a fixed phrase with a letter appended to it.
            ServicesLabel = string.IsNullOrEmpty(_store.StoreFormat) ? "Услуги" : $"Услуги в {_store.StoreFormat.ToLower()}е";
            DescriptionText = _store.Description;
            StoreLocation = new Location(_store.Latitude, _store.Longitude);
            IsLocationGetted = _currentGeoPosition != null; 
            DistanceText = GetDistanceText();

            RaisePropertyChanged(nameof(IsPublicTransportExist));
            RaisePropertyChanged(nameof(IsScheduleExist));
        }

        /// <summary>
        /// Returns empty when no device position is known. Otherwise the kilometre distance between
        /// device and store is shown with two decimals in invariant culture: 3.456 km gives "3.46
        /// км" and exactly 5 gives "5.00 км", while anything over 5 gives a fixed text.
        /// </summary>
        private string GetDistanceText()
        {
            if (!IsLocationGetted)
            {
                return string.Empty;
            }

            double distance = Location.CalculateDistance(_currentGeoPosition, StoreLocation, DistanceUnits.Kilometers);
            return distance > 5 ? "более 5 км" : $"{distance.ToString("0.00", CultureInfo.InvariantCulture)} км";
        }

        /// <summary>
        /// Hands the store's phone number to the navigation service; before a successful load this
        /// is the empty model's value.
        /// </summary>
        public void MakeCall()
        {
            _navigationService.CallTo(_store.Phone);
        }

        /// <summary>
        /// Pushes the store's coordinates to route-building subscribers, built from _store rather
        /// than taken from StoreLocation.
        /// </summary>
        public void BuildRoute()
        {
            _buildRouteCommand.OnNext(new Location(_store.Latitude, _store.Longitude));
        }

        /// <summary>
        /// Wraps the store's public transport text in the parameter for the public transport
        /// screen; IsPublicTransportExist tells the view whether there is any.
        /// </summary>
        public void NavigateToPublicTransport()
        {
            _navigateToPublicTransportCommand.OnNext(new PublicTransportViewModel.Parameter(_store.PublicTransport));
        }

        /// <summary>
        /// Navigation input for this screen; StoreId is its only value and selects which store
        /// LoadStore fetches.
        /// </summary>
        public class Parameter
        {
            public Parameter(int storeId)
            {
                StoreId = storeId;
            }

            public int StoreId { get; private set; }
        }
    }
}
