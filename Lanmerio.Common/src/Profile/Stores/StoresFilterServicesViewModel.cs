/*
 * Shows the store services that can be used as a filter and keeps their check state in step with
 * the shared store filter service. Services come from the cache only and are wrapped in item view
 * models whose Selected flags are set from the filter's ServiceIds. Each toggle goes through
 * SetServiceId to the filter service, whose IsServicesChanged flag enables applying. Close calls
 * ClearServices and ReloadServices, while ApplyFilter commits with Apply(true). Both emit on the
 * dismiss subject, but only ApplyFilter calls the result callback.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Stores.Models;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Profile.Stores.Services;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile.Stores
{
    /// <summary>
    /// Wraps one service model with a Selected flag; every actual change, including the ones made
    /// by SetSelectedServices, is also pushed to _onChecked.
    /// </summary>
    public class StoresFilterServicesItemViewModel : BaseItemViewModel
    {
        private readonly Subject<bool> _onChecked = new Subject<bool>();

        bool _isSelected;
        FullStoreServiceModel _service;

        public StoresFilterServicesItemViewModel(FullStoreServiceModel service)
        {
            _service = service;
        }

        /// <summary>
        /// Observers see checked changes through Debounce(300).
        /// </summary>
        public IObservable<bool> OnChecked => _onChecked.Debounce(300);

        public string Name => _service.Name;
        public int Id => _service.Id;

        public bool Selected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                RaisePropertyChanged(nameof(Selected));
                _onChecked.OnNext(value);
            }
        }
    }

    public class StoresFilterServicesViewModel : ScreenViewModel
    {
        readonly IStoreServiceRepository _storeServiceRepository;
        readonly IFullStoreFilterService _filterService;
        Action _onResult;

        /// <summary>
        /// Fed by Close and ApplyFilter; the view reads it through OnDissmiss.
        /// </summary>
        public readonly Subject<Unit> _onDismiss = new Subject<Unit>();

        bool _isApplyEnabled;
        public StoresFilterServicesViewModel(
            IStoreServiceRepository storeServiceRepository,
            IFullStoreFilterService filterService
            , Action onResult)
        {
            _storeServiceRepository = storeServiceRepository;
            _filterService = filterService;
            _onResult = onResult;
        }

        public IObservable<Unit> OnDissmiss => _onDismiss.Debounce(300);

        public ObservableRangeCollection<StoresFilterServicesItemViewModel> Services { get; } =
            new ObservableRangeCollection<StoresFilterServicesItemViewModel>();

        public FullStoreFilterModel Filter => _filterService.Filter;

        /// <summary>
        /// Mirrors the filter service's IsServicesChanged after each toggle or resync.
        /// </summary>
        public bool IsApplyEnabled
        {
            get { return _isApplyEnabled; }
            private set
            {
                if(_isApplyEnabled == value)
                {
                    return;
                }

                _isApplyEnabled = value;
                RaisePropertyChanged(nameof(IsApplyEnabled));
            }
        }

        public override async Task Start()
        {
            await Task.WhenAll(base.Start(), LoadServices());
        }

        /// <summary>
        /// An existing list is not fetched again, only resynced with the filter, so reopening shows
        /// the filter's current selection; a failed cache read leaves the list empty.
        /// </summary>
        public async Task LoadServices()
        {
            if(Services.Any())
            {
                SetSelectedServices();
                return;
            }

            var result = await _storeServiceRepository.FromCacheAsync();
            if (result.IsFailure)
            {
                return;
            }

            Services.ReplaceRange(result.Value.Select(c => new StoresFilterServicesItemViewModel(c)));
            SetSelectedServices();
        }

        /// <summary>
        /// Calls ClearServices and then ReloadServices on the filter service before signalling
        /// dismissal; the result callback is not called here.
        /// </summary>
        public void Close()
        {
            _filterService.ClearServices();
            _filterService.ReloadServices();
            _onDismiss.OnNext(Unit.Default);
        }

        /// <summary>
        /// Apply(true) commits the filter, then dismissal is signalled and the caller's callback
        /// runs, in that order.
        /// </summary>
        public void ApplyFilter()
        {
            _filterService.Apply(true);
            _onDismiss.OnNext(Unit.Default);
            _onResult();
        }

        /// <summary>
        /// Forwards one checkbox change to the filter service; Apply is enabled only while the
        /// filter reports the service set as changed.
        /// </summary>
        public void SetServiceId(bool isChecked, int serviceId)
        {
            _filterService.SetService(isChecked, serviceId);

            IsApplyEnabled = _filterService.IsServicesChanged;
        }

        /// <summary>
        /// Sets each row's Selected from whether its id is in Filter.ServiceIds, then refreshes
        /// IsApplyEnabled.
        /// </summary>
        void SetSelectedServices()
        {
            foreach (var service in Services)
            {
                service.Selected = Filter.ServiceIds.Contains(service.Id);
            }

            IsApplyEnabled = _filterService.IsServicesChanged;
        }
    }
}
