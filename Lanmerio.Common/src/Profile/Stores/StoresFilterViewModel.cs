/*
 * Drives the store filter screen by reading and editing the shared filter held by the filter
 * service, and reports changes to the view through property notifications and observable streams.
 * Setup must run first. It stores the result callback and builds the region and services
 * sub-screens, whose callbacks come back into OnResult and OnServicesResult. Start fills the
 * service list from the cache once and marks each item selected when its id is in the filter.
 * Choosing a store type, toggling a service or picking a region enables the apply button, and
 * applying or clearing reports a Result to the callback.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Akavache;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Stores.Models;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Profile.Stores.Services;

namespace Lanmerio.Common.Profile.Stores
{
    public class StoresFilterViewModel : ScreenViewModel
    {
        private readonly IStoreServiceRepository _storeServiceRepository;
        private readonly IFullStoreFilterService _filterService;
        private readonly IRegionRepository _regionRepository;
        
        /// <summary>
        /// Null until Setup runs; ApplyFilterThenDissmiss and ClearFilter invoke it directly, so
        /// calling either of them earlier throws.
        /// </summary>
        private Action<Result> _onResult;
        /// <summary>
        /// Both sub-screen view models are built once in Setup and handed to navigation
        /// subscribers; before Setup the navigate methods emit null.
        /// </summary>
        private StoresFilterRegionsViewModel _regionViewModel;
        private StoresFilterServicesViewModel _servicesViewModel;

        /// <summary>
        /// Tells the view which store type to show as selected: ClearFilter pushes StoreType.None
        /// and RestoreFilter replays the type already in the filter.
        /// </summary>
        private readonly Subject<StoreType> _onStoreTypeChanged = new Subject<StoreType>();
        private readonly Subject<Unit> _onDissmiss = new Subject<Unit>();

        private string _regionChoiseText = string.Empty;
        
        private Subject<StoresFilterRegionsViewModel> _onNavigateRegionsCommand = new Subject<StoresFilterRegionsViewModel>();
        private Subject<StoresFilterServicesViewModel> _onNavigateServicesCommand = new Subject<StoresFilterServicesViewModel>();
        
        private bool _isApplyEnabled;
        
        /// <summary>
        /// Filled at most once by Start; each item's Selected flag is later rewritten from the
        /// filter by OnServicesResult and reset by ClearFilter.
        /// </summary>
        public ObservableRangeCollection<StoresFilterServicesItemViewModel> Services { get; } = new ObservableRangeCollection<StoresFilterServicesItemViewModel>();

        public StoresFilterViewModel(
            IFullStoreFilterService filterService,
            IRegionRepository regionRepository,
            IStoreServiceRepository storeServiceRepository)
        {
            _filterService = filterService;
            _regionRepository = regionRepository;
            _storeServiceRepository = storeServiceRepository;
        }

        public void Setup(Action<Result> onResult)
        {
            _onResult = onResult;

            // Both children get the same filter service, so their edits land in the same Filter
            // that this screen reads.
            _regionViewModel = new StoresFilterRegionsViewModel(_filterService, _regionRepository, OnResult);
            _servicesViewModel = new StoresFilterServicesViewModel(_storeServiceRepository, _filterService, OnServicesResult);
        }

        public IObservable<StoreType> OnStoreTypeChanged { get => _onStoreTypeChanged.Debounce(); }
       
        public IObservable<Unit> OnDissmiss { get => _onDissmiss.Debounce(); }
        
        public IObservable<StoresFilterRegionsViewModel> NavigateRegionCommand { get => _onNavigateRegionsCommand.Debounce(); }
        
        public IObservable<StoresFilterServicesViewModel> NavigateServicesCommand { get => _onNavigateServicesCommand.Debounce(); }
        
        public FullStoreFilterModel Filter => _filterService.Filter;

        public string TitleLabel => "Фильтр";
        public string RegionHint => "Регион";
        public string TypeLabel => "Тип магазина";
        public string SupermarketButtonLabel => "Супермаркет";
        public string GipermarketButtonLabel => "Гипермаркет";
        public string ServicesLabel => "Услуги";
        public string AllServicesText => "Все";
        public string ApplyButtonText => "Применить";
        public string ClearButtonText => "Очистить фильтр";
        
        public string RegionChoiseText
        {
            get => _regionChoiseText;
            private set
            {
                // Equal values return early so no redundant change notification is raised;
                // string.Equals treats two nulls as equal.
                if (string.Equals(_regionChoiseText, value))
                {
                    return;
                }

                _regionChoiseText = value;
                
                RaisePropertyChanged(nameof(RegionChoiseText));
            }
        }
        
        public bool IsApplyEnabled
        {
            get => _isApplyEnabled;
            private set
            {
                if (_isApplyEnabled == value)
                {
                    return;
                }

                _isApplyEnabled = value;
                
                RaisePropertyChanged(nameof(IsApplyEnabled));
            }
        }
        
        public override async Task Start()
        {
            // Apply starts enabled only if the filter is already saved, and this runs on every
            // Start even when the service list is kept.
            IsApplyEnabled = _filterService.Filter.IsSaved;
            
            // A filled list means an earlier Start succeeded, so the cache is not read again and
            // the current selection flags stay as they are.
            if (Services.Any())
            {
                return;
            }
            
            var result = await _storeServiceRepository.FromCacheAsync();
            
            // On a cache failure the list stays empty, so the next Start tries the cache again.
            if (result.IsFailure)
            {
                return;
            }
            
            Services.ReplaceRange(result.Value.Select(c => new StoresFilterServicesItemViewModel(c)
            {
                Selected = _filterService.Filter.ServiceIds.Contains(c.Id)
            }));
        }

        public void ApplyFilterThenDissmiss()
        {
            // Passes true to Apply, where SetService passes false, then reports a saved result and
            // asks the view to close.
            _filterService.Apply(true);
            _onResult.Invoke(new Result(true));
            _onDissmiss.OnNext(Unit.Default);
        }

        public void ClearFilter()
        {
            // Apply is disabled, and the region text is reread from the cleared filter instead of
            // being set directly.
            IsApplyEnabled = false;
            
            _filterService.ClearAll();
            
            RegionChoiseText = _filterService.Filter.RegionName;
            
            _onResult.Invoke(new Result(true));
            _onStoreTypeChanged.OnNext(StoreType.None);
            
            // Items keep their own Selected state apart from the filter, so they are reset here by
            // hand.
            foreach (var service in Services)
            {
                service.Selected = false;
            }
        }

        public void SetStoreType(StoreType storeType)
        {
            IsApplyEnabled = true;
            
            _filterService.SetStoreType(storeType);
            
            _onStoreTypeChanged.OnNext(storeType);
        }

        public void SetService(StoresFilterServicesItemViewModel service)
        {
            IsApplyEnabled = true;
            
            // The flag is flipped first and the new value goes to the filter, keeping item and
            // filter in step; for example an unselected item with id 5 becomes selected and
            // SetService receives true and 5.
            service.Selected = !service.Selected;
            
            _filterService.SetService(service.Selected, service.Id);
            _filterService.Apply(false);
        }
        
        public void RestoreFilter()
        {
            // Only values already in the filter are replayed, so an empty filter leaves the type
            // selection and the region text unchanged.
            if (Filter.StoreType.HasValue)
            {
                _onStoreTypeChanged.OnNext(Filter.StoreType.Value);
            }

            if (Filter.RegionId.HasValue)
            {
                RegionChoiseText = Filter.RegionName;
            }
        }

        public void NavigateToRegions()
        {
            _onNavigateRegionsCommand.OnNext(_regionViewModel);
        }
        
        public void NavigateToServices()
        {
            _onNavigateServicesCommand.OnNext(_servicesViewModel);
        }

        private void OnResult(StoresFilterRegionsViewModel.Result result)
        {
            // A null or empty region name is ignored, leaving both the region text and the apply
            // state as they were.
            if (!string.IsNullOrEmpty(result.RegionName))
            {
                RegionChoiseText = result.RegionName;
                IsApplyEnabled = true;
            }
        }
        
        private void OnServicesResult()
        {
            IsApplyEnabled = true;
            
            // The services sub-screen edits the filter, not these item objects, so each flag is
            // reread from the filter's service ids.
            foreach (var service in Services)
            {
                service.Selected = _filterService.Filter.ServiceIds.Contains(service.Id);
            }
        }
        
        /// <summary>
        /// Carries whether the filter was saved; each call in this class passes true.
        /// </summary>
        public class Result
        {
            public bool IsFilterSaved { get; set; }

            public Result(bool isFilterSaved)
            {
                IsFilterSaved = isFilterSaved;
            }
        }
    }
}
