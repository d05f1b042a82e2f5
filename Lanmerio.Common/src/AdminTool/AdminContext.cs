/*
 * Holds shared admin-tool state: the remote app config, the active store's promotion list, extra
 * promotions, and flags that decide whether onboarding, tooltip, eco-check and game popups appear.
 * Config and promotions come from the injected service and repository and are cached in fields.
 * Changes of the ecom context's ActiveStore feed a forced promotions reload, and the list is
 * exposed as a read-only collection plus an observable. Most display flags and counters persist in
 * the ADMIN_CONTEXT_PREFERENCES preferences share, while the two session flags live only in
 * fields. Logout resets part of this state, and CleanDeinitialize clears the in-memory caches and
 * the whole share.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Models;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;
using Prefs = Xamarin.Essentials.Preferences;

namespace Lanmerio.Common.AdminTool
{
    public class AdminContext : IAdminContext, INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the preferences share that holds this class's persisted values;
        /// CleanDeinitialize clears the entire share.
        /// </summary>
        public const string ADMIN_CONTEXT_PREFERENCES = "AdminContextPreferences";
        
        private readonly IEcomContext _ecomContext;
        private readonly IAdminToolService _adminToolService;
        private readonly IPromotionRepository _promotionRepository;
        private readonly IUserContext _userContext;
        private readonly IAdminToolAuthorizer _adminToolAuthorizer;

        private AppConfig _appConfig;
        /// <summary>
        /// Serializes SyncAppConfig, so a second concurrent caller waits and then usually falls
        /// inside the 5-second window instead of fetching again.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreAppConfig = new SemaphoreSlim(1);
        /// <summary>
        /// UTC time of the last successful config load; MinValue makes the first SyncAppConfig
        /// always fetch.
        /// </summary>
        private DateTime _appConfigUpdateTime = DateTime.MinValue;

        /// <summary>
        /// Backing list that is only changed in place, so the read-only Promotions wrapper and its
        /// change observable stay bound to this one instance.
        /// </summary>
        private readonly ObservableRangeCollection<Promotion> _promotions = new ObservableRangeCollection<Promotion>();
        private List<ExtraPromotion> _extraPromotions = new List<ExtraPromotion>();
        /// <summary>
        /// Ids of extra promotions already shown; the whole list is persisted under the field's own
        /// name.
        /// </summary>
        private List<int> _showedExtraPromotions;

        public AdminContext(
            IEcomContext ecomContext,
            IAdminToolService adminToolService,
            IPromotionRepository promotionRepository,
            IUserContext userContext,
            IAdminToolAuthorizer adminToolAuthorizer)
        {
            _ecomContext = ecomContext;
            _adminToolService = adminToolService;
            _promotionRepository = promotionRepository;
            _userContext = userContext;
            _adminToolAuthorizer = adminToolAuthorizer;

            
            // A missing persisted entry gives null and starts an empty list.
            _showedExtraPromotions = PreferencesEx.Get<List<int>>(nameof(_showedExtraPromotions), ADMIN_CONTEXT_PREFERENCES) ?? new List<int>();

            // The emitted store is not used; GetPromotions reads ActiveStore again when it runs.
            _ecomContext
                .OnPropertyChanges(x => x.ActiveStore)
                .PerformSamplingTask(async store => await GetPromotions(true))
                .Subscribe();

            // Logout resets both session flags and the persisted eco-check and game-animation
            // flags (setting false writes to preferences), empties promotions and forgets
            // LastNewAppVersion; the tooltip count, animation index, app config and extra
            // promotions are kept.
            _userContext.AfterLoggedOut += () =>
            {
                ShowedTooltipThisSession = false;
                ShowedStartOnboardingsThisSession = false;
                ShowedEcoCheck = false;
                ShowedGameAnimationPopup = false;
                _promotions.Clear();
                Prefs.Remove(nameof(LastNewAppVersion), ADMIN_CONTEXT_PREFERENCES);
                return Task.CompletedTask;
            };

            // Promotions wraps _promotions, so every change to the backing list shows through it;
            // PromotionsChanged emits the whole current list on each collection change rather than
            // the change details.
            Promotions = _promotions.AsReadOnly();
            PromotionsChanged = Promotions
                .CollectionChangedAsObservable()
                .Select(_ => Promotions);
        }

        public void SaveViewedMyOfferId(int id)
        {
            // Nothing is recorded while no promotions are loaded.
            if (Promotions.Count > 0)
            {
                // The key embeds the offer id, e.g. id 42 gives VIEWED_MY_OFFER_42; unlike most
                // values here it is written without the admin share name.
                PreferencesEx.Set(string.Format("VIEWED_MY_OFFER_{0}", id), string.Empty);
                // Raises change notifications on the first item and on Promotions so listeners
                // re-read viewed state and CountOfNewMyOffers.
                _promotions.ForceNotifyItemChanged(0);
                OnPropertyChanged(nameof(Promotions));
            }
        }
        
        public bool IsMyOfferViewed(int id)
        {
            // Viewed means any non-null value under the id's key; the stored value itself is never
            // compared.
            return PreferencesEx.Get<string>(string.Format("VIEWED_MY_OFFER_{0}", id)) != null;
        }

        public AppConfig AppConfig => _appConfig;

        public bool AppConfigIsNotNull => _appConfig != null;

        /// <summary>
        /// Persisted version string; empty when unset, and removed on logout.
        /// </summary>
        public string LastNewAppVersion
        {
            get => Prefs.Get(nameof(LastNewAppVersion), string.Empty, ADMIN_CONTEXT_PREFERENCES);
            set
            {
                // Ordinal comparison, so only a real change writes to preferences and notifies.
                if (string.Equals(LastNewAppVersion, value, StringComparison.Ordinal))
                {
                    return;
                }

                Prefs.Set(nameof(LastNewAppVersion), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns the cached config and fetches only when none is cached; unlike SyncAppConfig it
        /// takes no lock and ignores age, so a loaded config is returned until CleanDeinitialize
        /// drops it, and a failed fetch is passed back with the cache left empty.
        /// </summary>
        public async Task<Result<AppConfig, DomainError>> GetAppConfig()
        {
            if (!AppConfigIsNotNull)
            {
                var configResult = await _adminToolService.AppConfig();

                if (configResult.IsFailure)
                {
                    return configResult;
                }

                _appConfigUpdateTime = DateTime.UtcNow;
                _appConfig = configResult.Value;
            }

            return Result.Success<AppConfig, DomainError>(_appConfig);
        }

        /// <summary>
        /// Seeds config and extra promotions from data loaded at startup; stamping the update time
        /// means a SyncAppConfig within the next 5 seconds returns this config without a request,
        /// and the list is stored as given.
        /// </summary>
        public void InitializeAppConfigAndExtraPromotionAtAppStart(AppConfig appConfig, List<ExtraPromotion> extraPromotions)
        {
            _appConfigUpdateTime = DateTime.UtcNow;
            _appConfig = appConfig;
            _extraPromotions = extraPromotions;
            
        }

        public async Task<Result<AppConfig, DomainError>> SyncAppConfig()
        {
            await _semaphoreAppConfig.WaitAsync();
            try
            {
                // Throttle: with the last load at time T, a call at T+3 s returns the cached
                // config, while a call at T+6 s fetches again.
                if (DateTime.UtcNow - _appConfigUpdateTime < TimeSpan.FromSeconds(5))
                {
                    return Result.Success<AppConfig, DomainError>(_appConfig);
                }

                var configResult = await _adminToolService.AppConfig();

                if (configResult.IsFailure)
                {
                    // A failure leaves both cache and timestamp untouched, so the next call
                    // retries at once.
                    return configResult;
                }

                _appConfigUpdateTime = DateTime.UtcNow;
                _appConfig = configResult.Value;
            }
            finally
            {
                // Runs on every exit, including the early returns above, so the semaphore is never
                // left held.
                _semaphoreAppConfig.Release();
            }

            return Result.Success<AppConfig, DomainError>(_appConfig);
        }

        /// <summary>
        /// Clears cached config, promotions, both extra-promotion lists and every value in the
        /// admin share; the two session flags, kept in fields, are not touched.
        /// </summary>
        public Task CleanDeinitialize()
        {
            _appConfig = null;
            _promotions.Clear();
            _extraPromotions.Clear();
            _showedExtraPromotions.Clear();
            Prefs.Clear(ADMIN_CONTEXT_PREFERENCES);
            return Task.CompletedTask;
        }

        public int CountOfNewMyOffers
        {
            get
            {
                try
                {
                    if (Promotions.Any())
                    {
                        // Counts promotions placed in MyOffers and not yet viewed, e.g. three
                        // promotions, two in MyOffers, one of those viewed, gives 1.
                        return Promotions.Count(promotion => promotion.Positions.Contains(Position.MyOffers) && !IsMyOfferViewed(promotion.Id));
                    }

                    return 0;
                }
                catch (Exception e)
                {
                    // Any exception while counting is reported to analytics and the count falls
                    // back to 0.
                    AppAnalytics.AppCenter.TrackEvent($"CountOfNewMyOffers exception: {e}");
                }

                return 0;
            }
        }

        public ReadOnlyObservableCollection<Promotion> Promotions { get; }

        public async Task<Result<List<Promotion>, DomainError>> GetPromotions(bool forceUpdate = false)
        {
            // Serves a snapshot copy of the cache unless a refresh is forced or nothing is loaded
            // yet.
            if (!forceUpdate && _promotions.Count > 0)
            {
                return Result.Success<List<Promotion>, DomainError>(_promotions.ToList());
            }
            
            // Both a null and an empty segment list are passed to the repository as null.
            var loyaltyProgramSegments = _userContext.LoyaltyProgramSegments != null
                ? _userContext.LoyaltyProgramSegments.Count > 0
                    ? _userContext.LoyaltyProgramSegments
                    : null
                : null;

            // ActiveStore must be set here; its id is padded to at least three digits, e.g. 7
            // becomes "007".
            var response = await _promotionRepository
                .Promotions(_ecomContext.ActiveStore.City.FiasId, _ecomContext.ActiveStore.Id.ToString("D3"), loyaltyProgramSegments)
                .ConfigureAwait(false);

            if (response.IsSuccess)
            {
                // After ConfigureAwait(false) this can run on a pool thread, so the replace is
                // done under a lock on the list.
                lock (_promotions)
                {
                    // Only a successful response replaces the list; a failure keeps the previous
                    // promotions.
                    _promotions.ReplaceRange(response.Value);
                }
            }

            // Returns the repository result itself, not a copy of _promotions.
            return response;
        }

        public IObservable<IReadOnlyList<Promotion>> PromotionsChanged { get; }

        public async Task<Result<Promotion, DomainError>> Promotion(int id)
        {
            if (_promotions.Count == 0)
            {
                // The load result is ignored; a failed load surfaces as the NoDataError below.
                await GetPromotions();
            }
            
            var promotion = _promotions.FirstOrDefault(x => x.Id == id);
            if (promotion != null)
            {
                return Result.Success<Promotion, DomainError>(promotion);
            }

            return Result.Failure<Promotion, DomainError>(new NoDataError());
        }

        /// <summary>
        /// Returns the live list; UpdateExtraPromotions swaps in a new list, so a caller holding an
        /// earlier result keeps the old one.
        /// </summary>
        public List<ExtraPromotion> ExtraPromotions()
        {
            return _extraPromotions;
        }

        public async Task UpdateExtraPromotions()
        {
            var response = await _promotionRepository
                .ExtraPromotions(_ecomContext.ActiveStore.City.FiasId)
                .ConfigureAwait(false);

            if (response.IsSuccess)
            {
                // A failed request keeps the previous list.
                _extraPromotions = response.Value;
            }

        }

        public void AddShowedExtraPromotion(int id)
        {
            // Duplicates are not filtered, and the whole list is rewritten to preferences on each
            // call.
            _showedExtraPromotions.Add(id);
            PreferencesEx.Set(nameof(_showedExtraPromotions), _showedExtraPromotions, ADMIN_CONTEXT_PREFERENCES);
        }

        public bool IsShowedExtraPromotion(int id)
        {
            return _showedExtraPromotions.Contains(id);
        }

        /// <summary>
        /// Persisted across sessions, so ShouldShowTooltipPopup can cap the total number of tooltip
        /// popups.
        /// </summary>
        private int NumberOfTooltipPopups
        {
            get => Prefs.Get(nameof(NumberOfTooltipPopups), 0, ADMIN_CONTEXT_PREFERENCES);
            set
            {
                if (NumberOfTooltipPopups == value)
                {
                    return;
                }

                Prefs.Set(nameof(NumberOfTooltipPopups), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Persisted index of the last animation handed out by GetNextGameAnimation.
        /// </summary>
        private int LastGameAnimationIndex
        {
            get => Prefs.Get(nameof(LastGameAnimationIndex), 0, ADMIN_CONTEXT_PREFERENCES);
            set
            {
                if (LastGameAnimationIndex == value)
                {
                    return;
                }

                Prefs.Set(nameof(LastGameAnimationIndex), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Session flags live only in fields; they start false for each new instance and are reset
        /// on logout.
        /// </summary>
        public bool ShowedStartOnboardingsThisSession
        {
            get => _showedStartOnboardingsThisSession;
            private set
            {
                if (_showedStartOnboardingsThisSession == value)
                {
                    return;
                }

                _showedStartOnboardingsThisSession = value;
                OnPropertyChanged();
            }
        }

        public bool ShowedTooltipThisSession
        {
            get => _showedTooltipThisSession;
            private set
            {
                if (_showedTooltipThisSession == value)
                {
                    return;
                }

                _showedTooltipThisSession = value;
                OnPropertyChanged();
            }
        }

        public bool ShowedEcoCheck
        {
            get => Prefs.Get(nameof(ShowedEcoCheck), false, ADMIN_CONTEXT_PREFERENCES);
            set
            {
                if (ShowedEcoCheck == value)
                {
                    return;
                }
                
                Prefs.Set(nameof(ShowedEcoCheck), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        public bool ShowedGameAnimationPopup
        {
            get => Prefs.Get(nameof(ShowedGameAnimationPopup), false, ADMIN_CONTEXT_PREFERENCES);
            set
            {
                if (ShowedGameAnimationPopup == value)
                {
                    return;
                }
                
                Prefs.Set(nameof(ShowedGameAnimationPopup), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        public DateTime GamePopupLastShowTime
        {
            get => Prefs.Get(nameof(GamePopupLastShowTime), DateTime.MinValue, ADMIN_CONTEXT_PREFERENCES);
            set
            {
                if (DateTime.Equals(GamePopupLastShowTime, value))
                {
                    return;
                }
                
                Prefs.Set(nameof(GamePopupLastShowTime), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        public bool GamePopupDontShowFlag
        {
            get => Prefs.Get(nameof(GamePopupDontShowFlag), false, ADMIN_CONTEXT_PREFERENCES);
            set
            {
                if (GamePopupDontShowFlag == value)
                {
                    return;
                }
                
                Prefs.Set(nameof(GamePopupDontShowFlag), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        public string CustomSplashAnimationKey
        {
            get => Prefs.Get(nameof(CustomSplashAnimationKey), "", ADMIN_CONTEXT_PREFERENCES);
            set
            {
                if (string.Equals(CustomSplashAnimationKey, value, StringComparison.Ordinal))
                {
                    return;
                }
                    
                Prefs.Set(nameof(CustomSplashAnimationKey), value, ADMIN_CONTEXT_PREFERENCES);
                OnPropertyChanged();
            }
        }

        public void OnStartOnboardingsShown()
        {
            ShowedStartOnboardingsThisSession = true;
        }

        public void OnTooltipPopupShown()
        {
            ShowedTooltipThisSession = true;
            NumberOfTooltipPopups++;
        }

        /// <summary>
        /// Example with limit 3: count 2 and not yet shown this session gives true; after
        /// OnTooltipPopupShown the count is 3 and the session flag is set, so it gives false.
        /// </summary>
        public bool ShouldShowTooltipPopup(int limit)
        {
            return NumberOfTooltipPopups < limit && !ShowedTooltipThisSession;
        }

        public GameAnimation GetNextGameAnimation()
        {
            if (_appConfig == null || AppConfig.GameConfig == null || AppConfig.GameConfig.Animations.Count == 0)
            {
                return null;
            }
            
            // Rotation with three animations: a stored index of 0 advances to 1 and returns
            // element 1, then 2 returns element 2, then index 2 reaches Count - 1 and wraps to 0,
            // returning the first element; an index left beyond a shrunken list also wraps.
            if (LastGameAnimationIndex >= AppConfig.GameConfig.Animations.Count - 1)
            {
                LastGameAnimationIndex = 0;
                return AppConfig.GameConfig.Animations.FirstOrDefault();
            }

            LastGameAnimationIndex++;
            return AppConfig.GameConfig.Animations.ElementAt(LastGameAnimationIndex);
        }

        public void OnGamePopupShown()
        {
            GamePopupLastShowTime = DateTime.UtcNow;
        }

        public void OnGameAnimationPopupShown()
        {
            ShowedGameAnimationPopup = true;
        }

        public void OnEcoCheckShown()
        {
            ShowedEcoCheck = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call it with no
        /// argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public bool IsGameActive()
        {
            // Active only when a game config exists, is enabled and UtcNow falls within BeginsOn
            // to EndsOn, both bounds inclusive.
            return _appConfig is {GameConfig: { }} && AppConfig.GameConfig.GameEnabled &&
                   AppConfig.GameConfig.BeginsOn <= DateTime.UtcNow && AppConfig.GameConfig.EndsOn >= DateTime.UtcNow;
        }

        private bool _showedStartOnboardingsThisSession;
        private bool _showedTooltipThisSession;
    }
}
