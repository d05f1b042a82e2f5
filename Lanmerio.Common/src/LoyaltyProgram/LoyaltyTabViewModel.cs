/*
 * Builds the loyalty tab from the card block, the cashback balance, the promotions held by the
 * admin context and the user's profile. Start sets the social status hint and starts the base
 * elements, then loads cashback with promotions and the social status at the same time. Resume
 * reloads the card block, rebuilds the banners and checks the popups, and pull to refresh reloads
 * the card and the content before signalling that it is done. Banners are also rebuilt whenever
 * the admin context reports a change to its promotions. Most taps log an analytics event and then
 * trigger a navigation command for the view to act on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.AdminTool.Onboardings;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Cashback.Cache;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Common.Models;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Home;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout;
using Lanmerio.Common.NewYearGame;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Promotions;
using Lanmerio.Common.Tooltips;
using Xamarin.Essentials;

namespace Lanmerio.Common.LoyaltyProgram
{
    /// <summary>
    /// The loyalty tab: the card block, cashback and points buttons, the loyalty banners with the
    /// count of unseen offers, help links, the seasonal game banner, tooltips and onboardings.
    /// </summary>
    public class LoyaltyTabViewModel : ScreenViewModel
    {
        /// <summary>
        /// Preferences key whose stored true keeps the social status hint hidden across launches
        /// once the user dismisses it.
        /// </summary>
        private const string SocialStatusHintHiddenKey = "LOYALTY_TAB_SOCIAL_STATUS_HINT_HIDDEN";
        /// <summary>
        /// Passed to ShouldShowTooltipPopup as the limit on sessions for the tooltip tour.
        /// </summary>
        private const int TooltipPopupsLimit = 3;

        private readonly IUserContext _userContext;
        private readonly IAdminContext _adminContext;
        private readonly ILoyaltyCardManager _loyaltyCardManager;
        private readonly ILoyaltyManager _loyaltyManager;
        private readonly ICashbackCacheService _cashbackCacheService;
        /// <summary>
        /// Carries the profile's confirmed-status flag at the moment the hint link is tapped, or
        /// false when there is no profile.
        /// </summary>
        private readonly Subject<bool> _navigateToSocialStatus = new Subject<bool>();

        /// <summary>
        /// Starts as Content, so the tab shows its layout before the first load; only LoadContent
        /// moves it to Error.
        /// </summary>
        private VisualState _state = VisualState.Content;
        private bool _socialStatusHintVisible;
        private string _myCashbackText = string.Empty;
        /// <summary>
        /// Starts as an empty array rather than null, so SequenceEqual in UpdateBanners always has
        /// a list to compare with.
        /// </summary>
        private IReadOnlyList<BannerItemViewModel> _bannerList = Array.Empty<BannerItemViewModel>();
        private string _newOffersCountText = string.Empty;

        public LoyaltyTabViewModel(
            Func<ScreenViewModel, LoyaltyCardElementViewModel> loyaltyCardViewModelFactory,
            IUserContext userContext,
            IAdminContext adminContext,
            ILoyaltyCardManager loyaltyCardManager,
            ICashbackCacheService cashbackCacheService,
            ILoyaltyManager loyaltyManager)
        {
            _userContext = userContext;
            _adminContext = adminContext;
            _loyaltyCardManager = loyaltyCardManager;
            _cashbackCacheService = cashbackCacheService;
            _loyaltyManager = loyaltyManager;

            // The factory receives this screen as the owner, and adding the block to
            // ElementViewModels is what lets the base screen start it.
            LoyaltyCardViewModel = loyaltyCardViewModelFactory(this);
            LoyaltyCardViewModel.BalanceControlType = ViewModels.NewLoyaltyCard.BalanceControlType.Expired;
            ElementViewModels.Add(LoyaltyCardViewModel);

            // The action pushes the current confirmed-status flag, read at tap time, to the social
            // status navigation subject.
            SocialStatusHint = new LinkedText(
                "Подтвердите {0}, чтобы получать повышенный кешбэк",
                "социальный статус",
                () => _navigateToSocialStatus.OnNext(_userContext.Profile?.IsConfirmedSocialStatus ?? false));

            // Refresh runs for each RefreshCommand trigger through PerformDebouncingTask, and
            // AddTo ties the subscription's lifetime to CloseDisposable.
            RefreshCommand
                .PerformDebouncingTask(Refresh)
                .Subscribe()
                .AddTo(CloseDisposable);

            // Viewing an offer elsewhere changes the unseen count and the banner markers.
            _adminContext
                .OnPropertyChanges(x => x.Promotions)
                .Subscribe(_ => UpdateBanners())
                .AddTo(CloseDisposable);
        }

        public LoyaltyCardElementViewModel LoyaltyCardViewModel { get; }

        public UICommand<TooltipViewModel.Parameter> OpenTooltipsCommand { get; } = new UICommand<TooltipViewModel.Parameter>();
        public UICommand NavigateToPointsTransferCommand { get; } = new UICommand();
        /// <summary>
        /// Taps pass through Debounce(300), so a quick burst of hint taps leads to a single
        /// navigation.
        /// </summary>
        public IObservable<bool> NavigateToSocialStatusCommand => _navigateToSocialStatus.Debounce(300);
        public UICommand<FAQViewModel.Parameter> NavigateFAQCommand { get; } = new UICommand<FAQViewModel.Parameter>();
        public UICommand<DynamicFeedbackViewModel.Parameter> NavigateContactUsCommand { get; } = new UICommand<DynamicFeedbackViewModel.Parameter>();
        public UICommand<InfoPageViewModel.Parameter> NavigateLoyaltyRulesCommand { get; } = new UICommand<InfoPageViewModel.Parameter>();
        public UICommand NavigateToReissuePlasticOptionsCommand { get; } = new UICommand();
        public UICommand<ProductsViewModel.Parameter> OpenCashbackProducts { get; } = new UICommand<ProductsViewModel.Parameter>();
        public UICommand<LoyaltyCardReattachPlasticCardNavigationParameter> GoToReattachPlasticCardCommand { get; } =
            new UICommand<LoyaltyCardReattachPlasticCardNavigationParameter>();
        public UICommand OpenMyOffersCommand { get; } = new UICommand();
        public UICommand<PromotionViewModel.Parameter> OpenPromotionDetailsCommand { get; } = new UICommand<PromotionViewModel.Parameter>();
        public UICommand<Deeplink> OpenDeeplinkCommand { get; } = new UICommand<Deeplink>();
        public UICommand<SantaPopupDialogViewModel.Parameter> OpenNewYearSantaPopup { get; } = new UICommand<SantaPopupDialogViewModel.Parameter>();
        public UICommand OpenNewYearGame { get; } = new UICommand();
        /// <summary>
        /// Nothing in the tree supplies loyalty onboardings yet, so this is not triggered here.
        /// </summary>
        public UICommand<OnboardingsViewModel.Parameter> OpenOnboardingsCommand { get; } = new UICommand<OnboardingsViewModel.Parameter>();
        public UICommand RefreshCommand { get; } = new UICommand();
        public UICommand RefreshDoneCommand { get; } = new UICommand();

        public string Title => AppStrings.LoyaltyTabName;
        public string FAQButton => "Вопросы и ответы";
        public string ContactsButton => "Связаться с нами";
        public string AddCardButton => "Привязать пластиковую карту";
        public string RulesButton => "Правила программы лояльности";
        public string GiftPointsButton => "Подарить баллы";

        public LinkedText SocialStatusHint { get; }

        /// <summary>
        /// Read from the game config on each get; the fragment reads them once per view.
        /// </summary>
        public bool GameBannerEnabled => _adminContext.IsGameActive();
        /// <summary>
        /// The null-conditional reads give null when the app config or its game config is absent.
        /// </summary>
        public string GameBannerImageUrl => _adminContext.AppConfig?.GameConfig?.BannerImageUrl;
        public string GameBannerAnimationUrl => _adminContext.AppConfig?.GameConfig?.BannerAnimationUrl;

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public bool SocialStatusHintVisible
        {
            get => _socialStatusHintVisible;
            private set => SetProperty(ref _socialStatusHintVisible, value);
        }

        public string MyCashbackText
        {
            get => _myCashbackText;
            private set => SetProperty(ref _myCashbackText, value);
        }

        public IReadOnlyList<BannerItemViewModel> BannerList
        {
            get => _bannerList;
            private set => SetProperty(ref _bannerList, value);
        }

        /// <summary>
        /// Empty when every offer has been seen, which hides the counter.
        /// </summary>
        public string NewOffersCountText
        {
            get => _newOffersCountText;
            private set => SetProperty(ref _newOffersCountText, value);
        }

        protected override string ScreenName => "loyalty";

        public override async Task Start()
        {
            // The hint is set from the cached profile before any await, so it can appear at once;
            // LoadSocialStatus sets it again after the status is fetched.
            UpdateSocialStatusHint();

            // The card block loads itself when the base starts the elements.
            await base.Start();
            // Content and social status load side by side, and Start finishes only when both have.
            await Task.WhenAll(LoadContent(), LoadSocialStatus());
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();

            // Shown again (after points were sent, say): the card's balance is loaded again.
            LoyaltyCardViewModel.LoadCommand.Trigger();
            // Banners and the unseen count are recomputed from the promotions the admin context
            // already holds, with no new request.
            UpdateBanners();
            // Popups are checked on each resume, not in Start.
            ShowPopups();
        }

        public void CashbackClicked()
        {
            AppAnalytics.AppMetrica.TapLoyaltyOnCashback();
            // The products screen opens with the cashback-available filter and a null second
            // argument.
            OpenCashbackProducts.Trigger(new ProductsViewModel.Parameter("Кешбэк", null, ProductsToLoad.ByCashbackAvailable));
        }

        public void PointsClicked()
        {
            AppAnalytics.AppMetrica.TapLoyaltyOnShareBonus();
            NavigateToPointsTransferCommand.Trigger();
        }

        public void HideSocialStatusHint()
        {
            // The dismissal is persisted through Preferences, so UpdateSocialStatusHint keeps the
            // hint off on later starts as well.
            Preferences.Set(SocialStatusHintHiddenKey, true);
            SocialStatusHintVisible = false;
        }

        public void AllOffersClicked()
        {
            AppAnalytics.AppMetrica.TapLoyaltyOnAllOffers();
            OpenMyOffersCommand.Trigger();
        }

        public void FaqClicked()
        {
            AppAnalytics.AppMetrica.OpenLoyaltyQuestions();
            // A null profile counts as a non-employee, so the default FAQ opens.
            var type = _userContext.Profile?.IsLanmerioEmployee == true ? FAQType.Employees : FAQType.Default;
            NavigateFAQCommand.Trigger(new FAQViewModel.Parameter(type));
        }

        public void ContactUsClicked()
        {
            AppAnalytics.AppMetrica.OpenLoyaltyFeedback();
            NavigateContactUsCommand.Trigger(new DynamicFeedbackViewModel.Parameter(FeedbackState.WithTopicAndCategory));
        }

        /// <summary>
        /// A blocked card is reissued first; any other card gets a plastic card attached to it.
        /// </summary>
        public async void AddCardClicked()
        {
            AppAnalytics.AppMetrica.OpenLoyaltyAddCard();

            // The card state is fetched on every tap, which means a balance request runs before
            // either screen opens.
            if (await _loyaltyCardManager.GetCardState() == LoyaltyCardState.Blocked)
            {
                NavigateToReissuePlasticOptionsCommand.Trigger();
                return;
            }

            // ReattachVirtual is sent for every state other than Blocked, including Unknown and
            // NotRollout.
            GoToReattachPlasticCardCommand.Trigger(new LoyaltyCardReattachPlasticCardNavigationParameter
            {
                ReattachType = LoyaltyCardReattachType.ReattachVirtual
            });
        }

        public void LoyaltyRulesClicked()
        {
            AppAnalytics.AppMetrica.OpenLoyaltyRules();
            // As with the FAQ, a missing profile gets the general loyalty policy.
            var type = _userContext.Profile?.IsLanmerioEmployee == true ? InfoType.EmployeesLoyaltyPolicy : InfoType.LoyaltyPolicy;
            NavigateLoyaltyRulesCommand.Trigger(new InfoPageViewModel.Parameter(type));
        }

        public void OnPlayTap()
        {
            AppAnalytics.Firebase.NewYearGamePlay(NewYearGamePlayPosition.Loyalty, NewYearGamePlayType.Bubble);
            OpenNewYearGame.Trigger();
        }

        /// <summary>
        /// Banners with a deeplink open it; the rest open the promotion itself.
        /// </summary>
        public void OnBannerClicked(BannerItemViewModel banner)
        {
            // A deeplink of None counts as no deeplink; for example, a banner with Deeplink None
            // and an Id opens that promotion's details.
            if (banner.Deeplink.HasValue && banner.Deeplink != DeeplinkType.None)
            {
                OpenDeeplinkCommand.Trigger(new Deeplink(banner.Deeplink.Value, banner.DeeplinkId));
                return;
            }

            OpenPromotionDetailsCommand.Trigger(new PromotionViewModel.Parameter(banner.Id));
        }

        /// <summary>
        /// Pull to refresh reloads the card block too; RefreshDoneCommand fires in every case.
        /// </summary>
        private async Task Refresh()
        {
            // Both loads run at once, and the done signal waits for both, so the view hears of
            // completion only after each has ended.
            await Task.WhenAll(LoyaltyCardViewModel.Load(), LoadContent());

            RefreshDoneCommand.Trigger();
        }

        /// <summary>
        /// A failed promotions load with nothing cached shows the error layout.
        /// </summary>
        private async Task LoadContent()
        {
            // The cashback update starts before the promotions request and is awaited after it, so
            // the two run concurrently.
            var cashbackTask = _cashbackCacheService.UpdateOrCacheAsync();
            // The result is used only to tell success from failure; the banners are read from
            // _adminContext.Promotions.
            var promotions = await _adminContext.GetPromotions(true);
            await cashbackTask;

            // A null balance is treated as 0 before formatting.
            MyCashbackText = $"Мой кешбэк {(_cashbackCacheService.CashbackBalance ?? 0m).ToPointsString("#####0.00", true)} ₽";
            // Error appears only when the request failed and no promotions are held; if the
            // request fails but promotions are cached, the tab still shows Content with them.
            State = promotions.IsFailure && _adminContext.Promotions.Count == 0 ? VisualState.Error : VisualState.Content;
            UpdateBanners();
        }

        /// <summary>
        /// The social status decides the hint: it is offered until the status is confirmed.
        /// </summary>
        private async Task LoadSocialStatus()
        {
            // The result is not inspected here; the hint is recomputed from the profile once the
            // call returns.
            await _loyaltyManager.GetSocialStatusAsync();
            UpdateSocialStatusHint();
        }

        private void UpdateBanners()
        {
            // Only promotions placed on the loyalty position become banners, each wrapped together
            // with the admin context.
            var banners = _adminContext.Promotions
                .Where(x => x.Positions.Contains(Position.Loyalty))
                .Select(x => new BannerItemViewModel(x, _adminContext))
                .ToList();

            // Assigning only on a difference keeps SetProperty from running when the lists compare
            // equal element by element, using BannerItemViewModel's own equality.
            if (!banners.SequenceEqual(BannerList))
            {
                BannerList = banners;
            }

            var count = _adminContext.CountOfNewMyOffers;
            // For example, 3 unseen offers give "3", while a count of zero or less gives the empty
            // text.
            NewOffersCountText = count > 0 ? count.ToString() : string.Empty;
        }

        private void UpdateSocialStatusHint()
        {
            var profile = _userContext.Profile;
            // The hint needs a loaded profile, a non-employee, an unconfirmed status and no stored
            // dismissal; if any one is missing, the hint is hidden.
            SocialStatusHintVisible = profile != null
                                      && !profile.IsLanmerioEmployee
                                      && !profile.IsConfirmedSocialStatus
                                      && !Preferences.Get(SocialStatusHintHiddenKey, false);
        }

        /// <summary>
        /// Tooltips show once per session and on a limited number of sessions; the Santa popup
        /// shows once while the game is on.
        /// </summary>
        private void ShowPopups()
        {
            if (_adminContext.ShouldShowTooltipPopup(TooltipPopupsLimit))
            {
                // The show is recorded before the command fires, so the next limit check already
                // counts it.
                _adminContext.OnTooltipPopupShown();
                OpenTooltipsCommand.Trigger(new TooltipViewModel.Parameter(
                    TooltipTargetType.LoyaltyCard,
                    TooltipTargetType.Cashback,
                    TooltipTargetType.Offers,
                    TooltipTargetType.BotBanner,
                    TooltipTargetType.Promotions,
                    TooltipTargetType.Banners));
            }

            // ShowedGameAnimationPopup is read but not set here, and no popup opens when
            // GetNextGameAnimation returns null.
            if (_adminContext.IsGameActive() && !_adminContext.ShowedGameAnimationPopup)
            {
                var animation = _adminContext.GetNextGameAnimation();
                if (animation != null)
                {
                    OpenNewYearSantaPopup.Trigger(new SantaPopupDialogViewModel.Parameter(animation, NewYearGamePlayPosition.Loyalty));
                }
            }
        }
    }
}
