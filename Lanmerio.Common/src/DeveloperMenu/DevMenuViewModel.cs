/*
 * Drives the developer menu screen. The user picks an environment by its index in the Environment
 * enum, and HaveChanges compares that pick with the current one. The user can then save the pick
 * or wipe cached data. Both actions clear application settings, store filters, the store, region
 * and store-service repository caches, the admin and e-commerce contexts, and both caches. They
 * then emit RestartAppCommand for the view to act on. A failure during the wipe is logged and
 * shown as a snackbar instead of being thrown.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Cache;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Profile.Stores.Services;
using Environment = Lanmerio.Common.Networking.Environment;

namespace Lanmerio.Common.DeveloperMenu
{
    public class DevMenuViewModel : ScreenViewModel
    {
        private readonly IEnvironmentManager _environmentManager;
        private readonly ILogService _logService;
        private readonly IStoreServiceRepository _storeServiceRepository;
        private readonly IRegionRepository _regionRepository;
        private readonly IStoreRepository _storeRepository;
        private readonly IFullStoreFilterService _fullStoreFilterService;
        private readonly ChangeEnvironmentUseCase _changeEnvironmentUseCase;
        /// <summary>
        /// Emits after each save that has changes and after each cache reset, whether or not the
        /// wipe succeeded; exposed as RestartAppCommand.
        /// </summary>
        private readonly Subject<Unit> _restartApp = new Subject<Unit>();
        private readonly IEcomContext _ecomContext;
        private readonly IAdminContext _adminContext;
        private readonly INavigationContext _navigationContext;
        private readonly IInfoMessageService _messageService;
        private readonly IMemoryCache _memoryCache;
        private readonly ICache _cache;
        private IApplicationSettings _applicationSettings;

        private string _selectedEnvironmentText = "";
        /// <summary>
        /// Index into EnvironmentVariants, compared with CurrentEnvironment to compute HaveChanges.
        /// </summary>
        private int _selectedEnvironment;
        private bool _canResetCache = true;

        public DevMenuViewModel(
            IEnvironmentManager environmentManager,
            ChangeEnvironmentUseCase changeEnvironmentUseCase,
            IEcomContext ecomContext,
            ILogService logService,
            IStoreServiceRepository storeServiceRepository,
            IRegionRepository regionRepository,
            IStoreRepository storeRepository,
            IFullStoreFilterService fullStoreFilterService,
            ICache cache,
            IInfoMessageService messageService,
            IMemoryCache memoryCache,
            INavigationContext navigationContext,
            IApplicationSettings applicationSettings,
            IAdminContext adminContext)
        {
            _environmentManager = environmentManager;
            _changeEnvironmentUseCase = changeEnvironmentUseCase;
            _ecomContext = ecomContext;
            _logService = logService;
            _storeServiceRepository = storeServiceRepository;
            _regionRepository = regionRepository;
            _storeRepository = storeRepository;
            _fullStoreFilterService = fullStoreFilterService;
            _cache = cache;
            _navigationContext = navigationContext;
            _messageService = messageService;
            _memoryCache = memoryCache;
            _applicationSettings = applicationSettings;
            _adminContext = adminContext;

            // Starts with the selection equal to the current environment, so HaveChanges is false
            // until the user picks another one.
            SelectedEnvironment = CurrentEnvironment;
        }

        public string ScreenTitle => "Административное меню";

        public string SaveButtonText => "Сохранить";

        public string OpenLogsButtonText => "Открыть логи";

        public string ResetCacheButtonText => "Сбросить кэш";

        public string SelectedEnvironmentText
        {
            get => _selectedEnvironmentText;
            set
            {
                if (string.Equals(_selectedEnvironmentText, value))
                    return;
            
                _selectedEnvironmentText = value;
                RaisePropertyChanged();
            }
        }

        public int CurrentEnvironment => (int) _environmentManager.CurrentEnvironment;

        public int SelectedEnvironment
        {
            get => _selectedEnvironment;
            set
            {
                if (_selectedEnvironment == value)
                    return;

                _selectedEnvironment = value;

                // HaveChanges is derived from this value, so its listeners are notified as well.
                RaisePropertyChanged(nameof(HaveChanges));

                RaisePropertyChanged();
            }
        }

        public bool HaveChanges => SelectedEnvironment != CurrentEnvironment;

        public bool CanResetCache
        {
            get => _canResetCache;
            private set
            {
                if (_canResetCache == value)
                    return;
            
                _canResetCache = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Enum.GetNames orders names by value, so index i here matches enum value i only when the
        /// values run 0, 1, 2 without gaps.
        /// </summary>
        public string[] EnvironmentVariants => Enum.GetNames(typeof(Environment));

        public IObservable<Unit> RestartAppCommand => _restartApp;


        /// <summary>
        /// Logs the opening of the menu each time the screen resumes, then runs the base Start.
        /// </summary>
        public override async Task OnResumed()
        {
            _logService.LogInfo(nameof(DevMenuViewModel), $"Открыто DevMenu", LogType.UserAction, SystemType.MobileApp);

            await base.Start();
        }

        /// <summary>
        /// Does nothing when the selection equals the current environment. Otherwise it wipes
        /// caches and runs ChangeEnvironmentUseCase with the index cast back to Environment. It
        /// wipes caches a second time, after CurrentEnvironment has changed. Then it resets the age
        /// gate agreement and asks for a restart.
        /// </summary>
        public async Task SaveChanges()
        {
            if (!HaveChanges)
                return;

            await ResetCacheAsync();
            await _changeEnvironmentUseCase.Execute((Environment) SelectedEnvironment);

            await ResetCacheAsync();
            // Set after both wipes, which call CleanDeinitialize on the e-commerce context, so
            // None is the value left when the restart is requested.
            _ecomContext.AgeGateAgreement = AgreeState.None;
            _restartApp.OnNext(Unit.Default);
        }

        public async Task ResetCache()
        {
            // Disabling CanResetCache during the wipe lets the view block repeated taps; since
            // ResetCacheAsync catches its own exceptions, the flag is restored even when the wipe
            // fails.
            CanResetCache = false;
            await ResetCacheAsync();
            CanResetCache = true;
            
            _messageService.ShowSnackbar("Кэш очищен", SnackbarImage.Success);
            _navigationContext.IsStartForExtraOnboardingsShowed = false;
            
            _restartApp.OnNext(Unit.Default);
        }

        /// <summary>
        /// Runs the clearing steps in order, and an exception from any step stops the steps after
        /// it. The exception is logged and reported with an error snackbar instead of reaching the
        /// caller. For example, a failure inside ClearStores leaves both contexts and both caches
        /// untouched.
        /// </summary>
        private async Task ResetCacheAsync()
        {
            try
            {
                _applicationSettings.Reset();
                await ClearStores();
                await _adminContext.CleanDeinitialize();
                await _ecomContext.CleanDeinitialize();
                await _memoryCache.RemoveAll();
                await _cache.RemoveAll();
            }
            catch (Exception ex)
            {
                _messageService.ShowSnackbar("Ошибка при сбросе кэша", SnackbarImage.Error);
                _logService.LogError(nameof(DevMenuViewModel), $"Ошибка при сбросе кэша: {ex}", LogType.UserAction, SystemType.MobileApp);
            }
        }

        /// <summary>
        /// Clears the in-memory store filters first, then the store, region and store-service
        /// repository caches one after another.
        /// </summary>
        private async Task ClearStores()
        {
            _fullStoreFilterService.ClearAll();
            await _storeRepository.ClearCacheAsync();
            await _regionRepository.ClearCacheAsync();
            await _storeServiceRepository.ClearCacheAsync();
        }
    }
}
