/*
 * Drives the home tab. Start loads once with the preloader. Later loads come from refresh or
 * retry, which are dropped while a load runs, and from store changes, which are collapsed to the
 * latest. All of them go through Load, which fetches promotions, lays them out into carousels and
 * season offers, then loads orders and recommendations together. The first successful Load also
 * runs ShowPopups, a fixed sequence of greeting, tooltip, soft-update, extra-promotion and game
 * popups, each guarded by state kept in the admin context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.AdminTool.Onboardings;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Common.Models;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.NewYearGame;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Profile.Notifications;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Promotions;
using Lanmerio.Common.Promotions.ExtraPromotions;
using Lanmerio.Common.Recommendations.Models;
using Lanmerio.Common.Recommendations.ViewModels;
using Lanmerio.Common.Tooltips;

namespace Lanmerio.Common.Home
{
    /// <summary>
    /// The home tab: receiving method, loyalty card, banner carousels, season offers, orders,
    /// recommendations and the popups shown over it (greeting, tooltips, extra promotions, game).
    /// </summary>
    public class HomeViewModel : ScreenViewModel
    {
        /// <summary>
        /// Passed to ShouldShowTooltipPopup as its limit; what is counted against it is decided
        /// there.
        /// </summary>
        private const int TooltipSessionsLimit = 3;

        private readonly IAdminContext _adminContext;
        private readonly IEcomContext _ecomContext;
        private readonly IUserContext _userContext;
        private readonly IDeviceService _deviceService;
        private readonly IErrorTranslator _errorTranslator;
        private readonly ILoyaltyPersonalizedGreetingsManager _greetingsManager;
        /// <summary>
        /// Starts at Preloader so the view shows loading before Start runs.
        /// </summary>
        private VisualState _state = VisualState.Preloader;
        private string _errorTitle;
        private string _errorMessage;
        /// <summary>
        /// Empty rather than null before the first load, so the carousels can bind at once.
        /// </summary>
        private IReadOnlyList<BannerItemViewModel> _firstSlider = new List<BannerItemViewModel>();
        private IReadOnlyList<BannerItemViewModel> _secondSlider = new List<BannerItemViewModel>();
        private IReadOnlyList<BannerItemViewModel> _thirdSlider = new List<BannerItemViewModel>();
        private BannerItemViewModel _digitalCatalogBanner;
        private UserNotificationBannerViewModel _userNotificationBanner;
        /// <summary>
        /// Set before ShowPopups is awaited, so a Load that finishes while popups are still being
        /// shown does not start them again.
        /// </summary>
        private bool _popupsShown;

        public HomeViewModel(
            IAdminContext adminContext,
            IEcomContext ecomContext,
            IUserContext userContext,
            IDeviceService deviceService,
            IErrorTranslator errorTranslator,
            ILoyaltyPersonalizedGreetingsManager greetingsManager,
            RecommendationsViewModel recommendations,
            Func<ScreenViewModel, ReceiveMethodSelectElementViewModel> receiveMethodFactory,
            Func<ScreenViewModel, LoyaltyCardElementViewModel> loyaltyCardFactory,
            Func<ScreenViewModel, OrdersHomeViewModel> ordersFactory)
        {
            _adminContext = adminContext;
            _ecomContext = ecomContext;
            _userContext = userContext;
            _deviceService = deviceService;
            _errorTranslator = errorTranslator;
            _greetingsManager = greetingsManager;

            // Tied to CloseDisposable so the recommendations block is disposed together with this
            // screen.
            Recommendations = recommendations.AddTo(CloseDisposable);
            // Each child gets this screen from its factory and is registered in ElementViewModels.
            ElementViewModels.Add(ReceiveMethodViewModel = receiveMethodFactory(this));
            ElementViewModels.Add(LoyaltyCardViewModel = loyaltyCardFactory(this));
            ElementViewModels.Add(OrdersHomeViewModel = ordersFactory(this));

            // Child commands are forwarded to this screen's own commands, so the view handles all
            // navigation here.
            ReceiveMethodViewModel.OpenAddressSelectionCommand
                .Subscribe(OpenAddressCheckCommand.Trigger)
                .AddTo(CloseDisposable);
            OrdersHomeViewModel.OpenPaymentCommand
                .Subscribe(OpenPaymentCommand.Trigger)
                .AddTo(CloseDisposable);

            // PerformDebouncingTask drops refresh requests while a load runs. RefreshDoneCommand
            // fires after Load returns, including when it ended in the error state. If Load
            // throws, the done trigger is skipped and the exception only reaches the debug log.
            RefreshCommand
                .PerformDebouncingTask(async _ =>
                {
                    await Load(true);
                    RefreshDoneCommand.Trigger();
                })
                .Subscribe()
                .AddTo(CloseDisposable);

            // Another store has other banners, offers and recommendations. The change comes only when
            // the store changes, the first one too (the store chosen after this screen started).
            _ecomContext.OnPropertyChanges(x => x.ActiveStore)
                .PerformSamplingTask(_ => Load(true))
                .Subscribe()
                .AddTo(CloseDisposable);

            // Records the analytics event, then opens the same target a banner tap would.
            SeasonOfferClickCommand
                .Subscribe(offer =>
                {
                    AppAnalytics.AppMetrica.SeasonOfferClick(offer.Promotion);
                    OpenPromotion(offer.Promotion);
                })
                .AddTo(CloseDisposable);

            // A "my offers" banner counts as viewed once it has been on screen.
            BannerShownCommand
                .Where(b => b.Promotion.Positions?.Contains(Position.MyOffers) == true && !_adminContext.IsMyOfferViewed(b.Id))
                .Subscribe(b => _adminContext.SaveViewedMyOfferId(b.Id))
                .AddTo(CloseDisposable);
        }

        protected override string ScreenName => "main";

        public ReceiveMethodSelectElementViewModel ReceiveMethodViewModel { get; }

        public LoyaltyCardElementViewModel LoyaltyCardViewModel { get; }

        public OrdersHomeViewModel OrdersHomeViewModel { get; }

        public RecommendationsViewModel Recommendations { get; }

        /// <summary>
        /// Preloader while loading, Content once promotions arrived, Error when they could not be
        /// fetched; ErrorTitle and ErrorMessage are set only on the way to Error.
        /// </summary>
        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            private set => SetProperty(ref _errorTitle, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public string SearchPlaceholder => "Поиск товаров";
        public string ShopsCardTitle => "Магазины";
        public string SalesAndNewsCardTitle => "Акции и новости";
        public string SuggestionCardTitle => "Мои предложения";
        public string SeasonOffersTitle => "Сезонные предложения";
        public string CharityTitle => "Помогайте вместе с нами баллами";

        /// <summary>
        /// Points can be given to charity only from a card, so only signed-in users see it.
        /// </summary>
        public bool CharityTitleVisible => _userContext.Authorized;

        /// <summary>
        /// Reads the same sign-in state as CharityTitleVisible. Both are computed, so OnResumed
        /// raises them for the view to reread after returning to this screen.
        /// </summary>
        public bool IsPriceCheckerEnabled => _userContext.Authorized;

        /// <summary>
        /// Seconds between automatic carousel scrolls.
        /// </summary>
        public int BannerAutoscrollDelay => 5;

        public IReadOnlyList<BannerItemViewModel> FirstSlider
        {
            get => _firstSlider;
            private set => SetProperty(ref _firstSlider, value);
        }

        public IReadOnlyList<BannerItemViewModel> SecondSlider
        {
            get => _secondSlider;
            private set => SetProperty(ref _secondSlider, value);
        }

        public IReadOnlyList<BannerItemViewModel> ThirdSlider
        {
            get => _thirdSlider;
            private set => SetProperty(ref _thirdSlider, value);
        }

        /// <summary>
        /// DigitalCatalogVisible derives from this, so its change is raised only when the banner
        /// actually changed.
        /// </summary>
        public BannerItemViewModel DigitalCatalogBanner
        {
            get => _digitalCatalogBanner;
            private set
            {
                if (SetProperty(ref _digitalCatalogBanner, value))
                {
                    RaisePropertyChanged(nameof(DigitalCatalogVisible));
                }
            }
        }

        public bool DigitalCatalogVisible => DigitalCatalogBanner != null;

        public ObservableRangeCollection<SeasonOfferItemViewModel> SeasonOffers { get; } = new ObservableRangeCollection<SeasonOfferItemViewModel>();

        /// <summary>
        /// Computed, so ShowPromotions raises it after refilling SeasonOffers.
        /// </summary>
        public bool SeasonOffersVisible => SeasonOffers.Count > 0;

        /// <summary>
        /// Null hides the banner.
        /// </summary>
        public UserNotificationBannerViewModel UserNotificationBanner
        {
            get => _userNotificationBanner;
            private set => SetProperty(ref _userNotificationBanner, value);
        }

        /// <summary>
        /// Null while the app config is absent, so the game image and animation URLs are null then
        /// too.
        /// </summary>
        private GameConfig Game => _adminContext.AppConfigIsNotNull ? _adminContext.AppConfig.GameConfig : null;

        /// <summary>
        /// Checks the config first, so IsGameActive is asked only once the config exists. Load
        /// raises this again after every successful load.
        /// </summary>
        public bool GameBannerEnabled => _adminContext.AppConfigIsNotNull && _adminContext.IsGameActive();
        public string GameBannerImageUrl => Game?.BannerImageUrl;
        public string GameBannerAnimationUrl => Game?.BannerAnimationUrl;

        public UICommand RefreshCommand { get; } = new UICommand();
        public UICommand RefreshDoneCommand { get; } = new UICommand();
        public UICommand OpenSoftUpdatePopupCommand { get; } = new UICommand();
        public UICommand<AddressViewModel.Parameter> OpenAddressCheckCommand { get; } = new UICommand<AddressViewModel.Parameter>();
        public UICommand OpenCatalogCommand { get; } = new UICommand();
        public UICommand OpenSalesAndNewsCommand { get; } = new UICommand();
        public UICommand<ProductsViewModel.Parameter> OpenProductsCommand { get; } = new UICommand<ProductsViewModel.Parameter>();
        public UICommand OpenFavoritesCommand { get; } = new UICommand();
        public UICommand<PromotionViewModel.Parameter> OpenPromotionDetailsCommand { get; } = new UICommand<PromotionViewModel.Parameter>();
        public UICommand<Deeplink> OpenDeeplinkCommand { get; } = new UICommand<Deeplink>();
        public UICommand OpenShopListCommand { get; } = new UICommand();
        public UICommand ShowPersonalizedTriggerCommand { get; } = new UICommand();
        public UICommand<TooltipViewModel.Parameter> OpenTooltipsCommand { get; } = new UICommand<TooltipViewModel.Parameter>();
        public UICommand<ExtraPromotionViewModel.Parameter> OpenExtraPromotion { get; } = new UICommand<ExtraPromotionViewModel.Parameter>();
        public UICommand OpenNewYearGamePopupCommand { get; } = new UICommand();
        public UICommand<SantaPopupDialogViewModel.Parameter> OpenNewYearSantaPopupCommand { get; } = new UICommand<SantaPopupDialogViewModel.Parameter>();
        public UICommand OpenNewYearGameCommand { get; } = new UICommand();
        public UICommand<OnboardingsViewModel.Parameter> OpenOnboardingsCommand { get; } = new UICommand<OnboardingsViewModel.Parameter>();
        public UICommand OpenPriceChecker { get; } = new UICommand();
        public UICommand OnNavigateOrders { get; } = new UICommand();
        public UICommand<CheckoutWebViewModel.Parameter> OpenPaymentCommand { get; } = new UICommand<CheckoutWebViewModel.Parameter>();
        public UICommand SeasonOffersScrollCommand { get; } = new UICommand();
        public UICommand OpenMyOffersCommand { get; } = new UICommand();
        public UICommand<BannerItemViewModel> BannerShownCommand { get; } = new UICommand<BannerItemViewModel>();
        public UICommand<SeasonOfferItemViewModel> SeasonOfferClickCommand { get; } = new UICommand<SeasonOfferItemViewModel>();

        public override async Task Start()
        {
            // The first load is not forced: the preloader shows, and force is passed as false to
            // GetPromotions.
            await base.Start();
            await Load(false);
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            // The banner asking to enable notifications appears only while they are off, with a
            // new instance on each resume.
            UserNotificationBanner = await _deviceService.NotificationsEnabled() ? null : new UserNotificationBannerViewModel();
            RaisePropertyChanged(nameof(IsPriceCheckerEnabled));
            RaisePropertyChanged(nameof(CharityTitleVisible));
        }

        /// <summary>
        /// Retry goes through the same debounced refresh, so repeated taps during a load are
        /// dropped.
        /// </summary>
        public void OnRetry() => RefreshCommand.Trigger();

        public void OnBannerClicked(BannerItemViewModel banner)
        {
            // A null banner is ignored.
            if (banner != null)
            {
                OpenPromotion(banner.Promotion);
            }
        }

        public void OnPriceCheckerClicked() => OpenPriceChecker.Trigger();

        public void OnOpenShopListClicked() => OpenShopListCommand.Trigger();

        public void OnOpenSalesAndNewsClicked() => OpenSalesAndNewsCommand.Trigger();

        public void MyOffersClicked()
        {
            AppAnalytics.AppMetrica.TapMainOnMyOffers();
            OpenMyOffersCommand.Trigger();
        }

        public void OpenOrders() => OnNavigateOrders.Trigger();

        /// <summary>
        /// Only records the tap for analytics; it triggers no command.
        /// </summary>
        public void OnSearchClicked() => AppAnalytics.Firebase.ButtonClick("search", ScreenName);

        public void OnPlayTap()
        {
            AppAnalytics.Firebase.NewYearGamePlay(NewYearGamePlayPosition.Home, NewYearGamePlayType.Bubble);
            OpenNewYearGameCommand.Trigger();
        }

        /// <summary>
        /// After the shopper said they are at the car, the orders are reloaded so the block shows
        /// the new status.
        /// </summary>
        public Task OnIAmHereWithAuto() => OrdersHomeViewModel.Load();

        private async Task Load(bool force)
        {
            // A forced reload keeps the current content on screen unless the screen is in error.
            // For example, a refresh from Content stays on Content, a refresh from Error shows the
            // preloader, and Start always shows it.
            if (!force || State == VisualState.Error)
            {
                State = VisualState.Preloader;
            }

            // force is passed through unchanged to GetPromotions.
            var promotions = await _adminContext.GetPromotions(force);
            // On failure, the carousels and offers from the last success stay as they were; only
            // the state and the error texts change.
            if (promotions.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(promotions.Error);
                State = VisualState.Error;
                return;
            }

            ShowPromotions(promotions.Value);
            // Content shows as soon as the banners are laid out, before orders and recommendations
            // finish.
            State = VisualState.Content;

            // Orders and recommendations load in parallel, and an exception from either propagates
            // out of Load.
            await Task.WhenAll(OrdersHomeViewModel.Load(), LoadRecommendations());
            // Raised after every successful load so the view rereads the game flag from the
            // current config.
            RaisePropertyChanged(nameof(GameBannerEnabled));

            if (!_popupsShown)
            {
                _popupsShown = true;
                await ShowPopups();
            }
        }

        private void ShowPromotions(IReadOnlyCollection<Promotion> promotions)
        {
            // A promotion listed under several positions appears in each, and null Positions
            // matches none. For example, positions FirstSlider and SeasonOffers put a promotion in
            // the first carousel and among the season offers.
            List<BannerItemViewModel> At(Position position) => promotions
                .Where(p => p.Positions?.Contains(position) == true)
                .Select(p => new BannerItemViewModel(p, _adminContext))
                .ToList();

            FirstSlider = At(Position.FirstSlider);
            SecondSlider = At(Position.SecondSlider);
            ThirdSlider = At(Position.ThirdSlider);
            // Only the first digital-catalog promotion is used; if there is none,
            // DigitalCatalogVisible hides the block.
            DigitalCatalogBanner = At(Position.DigitalCatalog).FirstOrDefault();

            SeasonOffers.ReplaceRange(promotions
                .Where(p => p.Positions?.Contains(Position.SeasonOffers) == true)
                .Select(p => new SeasonOfferItemViewModel(p)));
            RaisePropertyChanged(nameof(SeasonOffersVisible));
            // Triggered on every refill, even when the offers did not change.
            SeasonOffersScrollCommand.Trigger();
        }

        private Task LoadRecommendations()
        {
            var store = _ecomContext.ActiveStore;
            // With no store chosen yet, no recommendations are requested. The reload on store
            // change fetches them once a store is set.
            if (store == null)
            {
                return Task.CompletedTask;
            }

            // Both recommendation blocks are scoped to the active store by its id as text.
            var stockId = store.Id.ToString();
            var request = new RecommendationBuilder()
                .AddPersonal(title: "Рекомендуем вам", requestId: Recommend.main_personal, stockId: stockId)
                .AddPersonalViewed(title: "Вы смотрели", requestId: Recommend.main_personal_viewed, stockId: stockId)
                .ShowShevronButton(hidden: false)
                .Build();
            return Recommendations.Load(request);
        }

        /// <summary>
        /// A deeplinked promotion opens its target, any other its page.
        /// </summary>
        private void OpenPromotion(Promotion promotion)
        {
            // A deeplink type of None counts as no deeplink.
            if (promotion.Deeplink.HasValue && promotion.Deeplink != DeeplinkType.None)
            {
                OpenDeeplinkCommand.Trigger(new Deeplink(promotion.Deeplink.Value, promotion.DeeplinkId));
                return;
            }

            OpenPromotionDetailsCommand.Trigger(new PromotionViewModel.Parameter(promotion.Id));
        }

        /// <summary>
        /// The popups go through the view's queue, which shows them one at a time.
        /// </summary>
        private async Task ShowPopups()
        {
            // Awaited first so that the greeting flag reflects any setup done for existing users.
            await _greetingsManager.TrySetupGreetingForOldUsers();
            if (_greetingsManager.IsGreetingShouldBeShown)
            {
                ShowPersonalizedTriggerCommand.Trigger();
            }

            if (_adminContext.ShouldShowTooltipPopup(TooltipSessionsLimit))
            {
                // The popup is recorded as shown before the command fires.
                _adminContext.OnTooltipPopupShown();
                // The targets are passed in this order to the tooltip screen.
                OpenTooltipsCommand.Trigger(new TooltipViewModel.Parameter(
                    TooltipTargetType.Search,
                    TooltipTargetType.LoyaltyCard,
                    TooltipTargetType.Banner,
                    TooltipTargetType.SaleAndNews,
                    TooltipTargetType.SeasonOffers,
                    TooltipTargetType.Offer,
                    TooltipTargetType.Recommendations));
            }

            // Awaited before ExtraPromotions is read below.
            await _adminContext.UpdateExtraPromotions();

            // A newer version in the store is offered once (the soft update); the one offered is remembered.
            var newVersion = _adminContext.AppConfigIsNotNull ? _adminContext.AppConfig.NewAppVersion : null;
            // Both strings must parse and the offered version must be higher, for example 2.5.0
            // against an installed 2.4.1. An unparsable value on either side shows nothing. The
            // remembered value is compared as a string, so 2.5 and 2.5.0 count as different.
            if (Version.TryParse(newVersion, out var offered) && Version.TryParse(Xamarin.Essentials.AppInfo.VersionString, out var installed)
                && offered > installed && newVersion != _adminContext.LastNewAppVersion)
            {
                _adminContext.LastNewAppVersion = newVersion;
                OpenSoftUpdatePopupCommand.Trigger();
            }

            // Takes the first extra promotion whose id is not yet recorded as shown and records it
            // before opening. At most one extra promotion is opened per pass.
            var extraPromotion = _adminContext.ExtraPromotions().FirstOrDefault(p => !_adminContext.IsShowedExtraPromotion(p.Id));
            if (extraPromotion != null)
            {
                _adminContext.AddShowedExtraPromotion(extraPromotion.Id);
                OpenExtraPromotion.Trigger(new ExtraPromotionViewModel.Parameter(extraPromotion));
            }

            // The game popups below are considered only while the game banner is enabled.
            if (!GameBannerEnabled)
            {
                return;
            }

            // A pending animation popup takes precedence. Once the animation popup has been shown,
            // or when none is left, the game popup shows unless its don't-show flag is set.
            var animation = _adminContext.ShowedGameAnimationPopup ? null : _adminContext.GetNextGameAnimation();
            if (animation != null)
            {
                OpenNewYearSantaPopupCommand.Trigger(new SantaPopupDialogViewModel.Parameter(animation, NewYearGamePlayPosition.Home));
            }
            else if (!_adminContext.GamePopupDontShowFlag)
            {
                OpenNewYearGamePopupCommand.Trigger();
            }
        }
    }
}
