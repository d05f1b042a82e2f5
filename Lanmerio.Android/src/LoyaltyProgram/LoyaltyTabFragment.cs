/*
 * Drives the loyalty tab screen and routes the view model's navigation requests to the right
 * screens and dialogs. OnCreate subscribes to the view model's commands. Most of them hide this
 * fragment and add a target fragment to ParentFragmentManager with a back-stack entry; others show
 * bottom sheets, dialogs or queued popups. OnViewCreated looks up the views, sets static labels
 * and the game banner, then binds view state and click events with EBinding for the lifetime of
 * the view. A DroidPopupQueue shared by tooltips, the Santa popup and onboardings is paused and
 * resumed as the fragment starts, stops, hides and shows.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Deeplinks;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram.PointsTransfer;
using Lanmerio.Android.NewYearGame;
using Lanmerio.Android.Profile.SocialStatus;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using Com.Airbnb.Lottie;
using Google.Android.Material.Button;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.DynamicFeedback;
using Lanmerio.Android.InfoPages;
using Lanmerio.Android.Promotions;
using Lanmerio.Android.Tooltips;
using Lanmerio.Common.AdminTool.Onboardings;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Home;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using Lanmerio.Common.NewYearGame;
using Lanmerio.Common.Promotions;
using Lanmerio.Common.Tooltips;
using EBind;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// The Register attribute fixes the Java class name of this type, so Android can find the
    /// fragment class by that name when it recreates it.
    /// </summary>
    [Register("Lanmerio.Android.LoyaltyProgram.LoyaltyTabFragment")]
    internal sealed class LoyaltyTabFragment : BaseToolbarFragment<LoyaltyTabViewModel>, SwipeRefreshLayout.IOnRefreshListener
    {
        /// <summary>
        /// Creates the dialog fragments used for the social status, plastic reissue and plastic
        /// reattach flows.
        /// </summary>
        private readonly FragmentFactory _fragmentFactory;
        /// <summary>
        /// Resolves deeplinks pushed through OpenDeeplinkCommand, with this fragment as the
        /// navigation context.
        /// </summary>
        private readonly IDeeplinkManager _deeplinkManager;

        /// <summary>
        /// These view fields stay null until OnViewCreated assigns them.
        /// </summary>
        private SwipeRefreshLayout? _swipeRefreshLayout;
        private ViewGroup? _newYearPlayViewLayout;
        private LottieAnimationView? _newYearPlayView;
        private RecyclerView? _bannersList;
        private ImageView? _newYearPlayViewImage;
        /// <summary>
        /// Popup queue built in OnCreate; tooltips, the Santa popup and onboardings are shown
        /// through it, and its pause/resume follows the fragment's visibility.
        /// </summary>
        private DroidPopupQueue? _queueManager;

        protected override int LayoutId => Resource.Layout.loyalty_tab_fragment;

        /// <summary>
        /// The view model factory goes to the base class, which builds the LoyaltyTabViewModel for
        /// this fragment.
        /// </summary>
        public LoyaltyTabFragment(
            Func<Fragment, LoyaltyTabViewModel> newViewModel,
            FragmentFactory fragmentFactory,
            IDeeplinkManager deeplinkManager
        ) : base(newViewModel)
        {
            _fragmentFactory = fragmentFactory;
            _deeplinkManager = deeplinkManager;
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscriptions are made in OnCreate, not OnViewCreated, so they are made once per
            // fragment instance and not again each time the view is rebuilt; each passes this as
            // its second argument.
            ViewModel.OpenTooltipsCommand.SafeSubscribe(OpenTooltips, this);
            ViewModel.NavigateToPointsTransferCommand.SafeSubscribe(OpenPointsTransfer, this);
            ViewModel.NavigateToSocialStatusCommand.SafeSubscribe(OpenSocialStatus, this);
            ViewModel.NavigateFAQCommand.SafeSubscribe(OpenFAQ, this);
            ViewModel.NavigateContactUsCommand.SafeSubscribe(OpenContactUsSheet, this);
            ViewModel.NavigateLoyaltyRulesCommand.SafeSubscribe(OpenLoyaltyRules, this);
            ViewModel.NavigateToReissuePlasticOptionsCommand.SafeSubscribe(OpenReissuePlasticOptions, this);
            ViewModel.OpenCashbackProducts.SafeSubscribe(OpenProducts, this);
            ViewModel.GoToReattachPlasticCardCommand.SafeSubscribe((LoyaltyCardReattachPlasticCardNavigationParameter param) => { OpenReattachCard(param); }, this);
            ViewModel.OpenMyOffersCommand.SafeSubscribe(OpenMyOffers, this);
            ViewModel.OpenPromotionDetailsCommand.SafeSubscribe(OpenPromotion, this);
            // ResolveDeeplink returns a task that is handed to ViewModel.RunTask instead of being
            // awaited in this handler.
            ViewModel.OpenDeeplinkCommand.SafeSubscribe((Deeplink link) => { ViewModel.RunTask(_deeplinkManager.ResolveDeeplink(this, link)); }, this);
            ViewModel.OpenNewYearSantaPopup.SafeSubscribe(OpenNewYearSantaPopup, this);
            ViewModel.OpenNewYearGame.SafeSubscribe(OpenNewYearGame, this);
            ViewModel.OpenOnboardingsCommand.SafeSubscribe(OpenOnboardings, this);
            // Ends the spinner started by the swipe gesture; pairs with OnRefresh, which triggers
            // RefreshCommand.
            ViewModel.RefreshDoneCommand.SafeSubscribe(
                _ =>
                {
                    _swipeRefreshLayout.Refreshing = false;
                },
                this);

            // The analytics event is logged before navigating to the purchases screen with the
            // parameter from the card view model.
            ViewModel.LoyaltyCardViewModel.OpenPurchasesCommand.SafeSubscribe(
                p =>
                {
                    Lanmerio.Common.Analytics.AppAnalytics.AppMetrica.TapLoyaltyOnScoreStatistic();
                    this.NavigateTo<MyPurchasesFragment, MyPurchasesViewModel.Parameter>(p);
                },
                this);

            ViewModel.LoyaltyCardViewModel.OpenPointsBurningCommand.SafeSubscribe(
                _ =>
                {
                    this.NavigateTo<LoyaltyCardPointsExpirationFragment>();
                },
                this);

            ViewModel.LoyaltyCardViewModel.OpenStampsBurningCommand.SafeSubscribe(
                _ =>
                {
                    // Stamp burning details open in the external browser at MarksBurningUrl, not
                    // in an in-app page.
                    LaunchSystemBrowser(ViewModel.LoyaltyCardViewModel.MarksBurningUrl);
                },
                this);

            ViewModel.LoyaltyCardViewModel.OpenCodeCommand.SafeSubscribe(
                _ =>
                {
                    // The barcode preview is shown rather than navigated to, and its parameter
                    // records that it was opened from the loyalty tab.
                    this.Show<LoyaltyCardPdf417LandscapeFragment, LoyaltyCardQrPreviewViewModel.Parameter>(
                        new LoyaltyCardQrPreviewViewModel.Parameter(LoyaltyCardQrPreviewViewModel.OpenedFrom.LoyaltyTab));
                },
                this);

            // The queue is bound to ParentFragmentManager, and the result of OnCreate is disposed
            // when this fragment is destroyed.
            _queueManager = DroidPopupQueue.CreateFor(this);
            _queueManager.OnCreate(ParentFragmentManager)
                         .AutoDisposeOnDestroy(this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // View Bindings ----
            _swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.loyalty_tab_swipe_refresh_layout);
            var loyaltyCardView = view.RequireView<LoyaltyCardView>(Resource.Id.loyaltyCardView);
            // The card view receives this fragment as its parent before it is bound to the card
            // view model below.
            loyaltyCardView.SetParentFragment(this);
            var socialStatusSnack = view.FindViewById<SnackView>(Resource.Id.socialStatusSnack);
            var errorLayout = view.FindViewById(Resource.Id.loyalty_tab_fragment_error_layout);
            var cashbackButton = view.FindViewById<MaterialButton>(Resource.Id.loyalty_tab_fragment_cashback_button);
            var pointsButton = view.FindViewById<MaterialButton>(Resource.Id.loyalty_tab_fragment_points_button);
            var offersCounter = view.FindViewById<ConstraintLayout>(Resource.Id.loyalty_tab_fragment_offers_counter);
            var offersCounterText = view.FindViewById<TextView>(Resource.Id.loyalty_tab_fragment_offers_counter_text);
            var allOffersTextView = view.FindViewById<TextView>(Resource.Id.loyalty_tab_all_offers_text_view);
            _bannersList = view.FindViewById<RecyclerView>(Resource.Id.loyalty_tab_fragment_recycler_view);
            var faq = view.FindViewById<NavigationCellView>(Resource.Id.loyalty_tab_fragment_faq);
            var contactUs = view.FindViewById<NavigationCellView>(Resource.Id.loyalty_tab_fragment_stores);
            var navigationAddCard = view.FindViewById<NavigationCellView>(Resource.Id.navigation_add_card);
            var loyaltyRules = view.FindViewById<NavigationCellView>(Resource.Id.navigation_loyalty_rules);
            _newYearPlayViewLayout = view.RequireView<ViewGroup>(Resource.Id.loyalty_tab_new_year_game_play_layout);
            _newYearPlayView = view.RequireView<LottieAnimationView>(Resource.Id.new_year_play_view);
            _newYearPlayViewImage = view.RequireView<ImageView>(Resource.Id.new_year_play_view_image);

            //Bindings ----
            loyaltyCardView.Bind(ViewModel.LoyaltyCardViewModel, ViewLifecycleOwner);

            _swipeRefreshLayout.SetColorSchemeResources(Resource.Color.progressColor);
            // This fragment is the refresh listener, so a pull gesture reaches the explicit
            // OnRefresh implementation below.
            _swipeRefreshLayout.SetOnRefreshListener(this);
            // The button labels are read once per view creation and are not bound, so later
            // changes to these properties are not shown.
            faq.Text = ViewModel.FAQButton;
            contactUs.Text = ViewModel.ContactsButton;
            navigationAddCard.Text = ViewModel.AddCardButton;
            loyaltyRules.Text = ViewModel.RulesButton;
            // The game banner is also set up once per view creation; it is not part of the binding
            // below.
            SetupGameView();

            // The switch shows the swipe layout for Content and the error layout for Error; the
            // binding below keeps its State equal to ViewModel.State.
            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State);
            viewSwitch.Add(VisualState.Content, _swipeRefreshLayout);
            viewSwitch.Add(VisualState.Error, errorLayout);

            // The hint text is added only if the hint is visible when the view is created; its
            // visibility is bound below and can change afterwards.
            if (ViewModel.SocialStatusHintVisible)
            {
                socialStatusSnack.AddLinkedText(ViewModel.SocialStatusHint);
            }

            // Property lines link each view property to a view model value. Event lines route
            // clicks to view model actions. The whole binding is disposed with the view lifecycle,
            // so a recreated view does not duplicate bindings.
            new EBinding()
                .Add(EqualityFlag.CompareSubset)
                .Add(() => viewSwitch.State == ViewModel.State)
                .Add(() => ToolbarTitle == ViewModel.Title)
                .Add(() => socialStatusSnack.Visibility == Converter.BoolToVisible(ViewModel.SocialStatusHintVisible))
                .Add(() => cashbackButton.Text == ViewModel.MyCashbackText)
                .Add(() => pointsButton.Text == ViewModel.GiftPointsButton)
                .Add(() => SetupBannersList(ViewModel!.BannerList))
                .Add(() => offersCounter.Visibility == Converter.BoolToVisible(!string.IsNullOrEmpty(ViewModel.NewOffersCountText)))
                .Add(() => offersCounterText.Text == ViewModel.NewOffersCountText)

                // Events
                .Add(cashbackButton, nameof(cashbackButton.Click), ViewModel.CashbackClicked)
                .Add(pointsButton, nameof(pointsButton.Click), ViewModel.PointsClicked)
                .Add(socialStatusSnack, nameof(socialStatusSnack.CloseClicked), ViewModel.HideSocialStatusHint)
                .Add(allOffersTextView, nameof(allOffersTextView.Click), ViewModel.AllOffersClicked)
                .Add(faq, nameof(faq.Click), ViewModel.FaqClicked)
                .Add(contactUs, nameof(contactUs.Click), ViewModel.ContactUsClicked)
                .Add(navigationAddCard, nameof(navigationAddCard.Click), ViewModel.AddCardClicked)
                .Add(loyaltyRules, nameof(loyaltyRules.Click), ViewModel.LoyaltyRulesClicked)
                .Add(_newYearPlayView, nameof(_newYearPlayView.Click), ViewModel.OnPlayTap)
                .Add(_newYearPlayViewImage, nameof(_newYearPlayViewImage.Click), ViewModel.OnPlayTap)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        public override void OnStart()
        {
            base.OnStart();

            // The queue runs only while the fragment is started and not hidden. A fragment hidden
            // by one of the Open* transactions keeps the queue paused until OnHiddenChanged shows
            // it again.
            if (!IsHidden)
            {
                ResumeQueueManager();
            }
        }

        public override void OnStop()
        {
            base.OnStop();

            // A hidden fragment already paused its queue in OnHiddenChanged, so pausing happens
            // here only for a visible one.
            if (!IsHidden)
            {
                _queueManager.OnPause();
            }
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);

            // Hiding via the Open* transactions pauses the queue; popping that back-stack entry
            // shows this fragment again, and the queue resumes. For example, OpenFAQ pauses it,
            // and Back resumes it.
            if (hidden)
            {
                _queueManager.OnPause();
            }
            else
            {
                ResumeQueueManager();
            }
        }

        private void ResumeQueueManager()
        {
            _queueManager.OnResume();
        }

        private void OpenSocialStatus(bool isConfirmedStatus)
        {
            // A confirmed status shows ConfirmedSocialStatusFragment, anything else the
            // unconfirmed one; on ChildFragmentManager the sheet belongs to this fragment.
            BaseBottomSheetDialogFragment fragment = null;

            if (isConfirmedStatus)
            {
                fragment = _fragmentFactory.Instantiate<ConfirmedSocialStatusFragment>();
            }
            else
            {
                fragment = _fragmentFactory.Instantiate<UnconfirmedSocialStatusFragment>();
            }

            fragment.Show(ChildFragmentManager, null);
        }

        private void OpenPointsTransfer(Unit obj)
        {
            // Same hide-add-backstack pattern as the other screens, but the entry is named, so a
            // PopBackStack call can target this transfer flow by that name.
            ParentFragmentManager.BeginTransaction()
                                 .Hide(this)
                                 .Add<LoyaltyPointsTransferOptionsFragment>(this)
                                 .AddToBackStack("LoyaltyTransferFlowBackstack")
                                 .Commit();
        }

        private void OpenLoyaltyRules(InfoPageViewModel.Parameter obj)
        {
            // The parameter travels as the fragment's navigation bundle; Back removes the info
            // page and shows this fragment again.
            ParentFragmentManager.BeginTransaction()
                                 .Hide(this)
                                 .Add<InfoPageFragment>(this, obj.ToNavBundle())
                                 .AddToBackStack(null)
                                 .Commit();
        }

        private void OpenContactUsSheet(DynamicFeedbackViewModel.Parameter parameter)
        {
            ParentFragmentManager.BeginTransaction()
                                 .Hide(this)
                                 .Add<DynamicFeedbackFragment>(this, parameter.ToNavBundle())
                                 .AddToBackStack(null)
                                 .Commit();
        }

        private void OpenProducts(ProductsViewModel.Parameter parameter)
        {
            ParentFragmentManager.BeginTransaction()
                                 .Hide(this)
                                 .Add<ProductsFragment>(this, parameter.ToNavBundle())
                                 .AddToBackStack(null)
                                 .Commit();
        }

        private void OpenFAQ(FAQViewModel.Parameter parameter)
        {
            ParentFragmentManager.BeginTransaction()
                                 .Hide(this)
                                 .Add<FAQFragment>(this, parameter.ToNavBundle())
                                 .AddToBackStack(null)
                                 .Commit();
        }

        private void OpenReissuePlasticOptions(Unit obj)
        {
            // The reissue sheet goes on ParentFragmentManager. The reattach sheet goes on the
            // activity's manager, and the social status sheet on the child manager.
            var dialogFragment = _fragmentFactory.Instantiate<LoyaltyCardReissueOptionsFragment>();
            dialogFragment.Show(ParentFragmentManager, null);
        }

        private void OpenReattachCard(LoyaltyCardReattachPlasticCardNavigationParameter parameter)
        {
            var dialogFragment = _fragmentFactory.Instantiate<LoyaltyCardReattachPlasticFragment>();
            // Arguments are set before Show so the dialog has the parameter bundle when it is
            // created.
            dialogFragment.Arguments = parameter.ToNavBundle();
            dialogFragment.Show(RequireActivity().SupportFragmentManager, null);
        }

        private void OpenMyOffers(Unit obj)
        {
            ParentFragmentManager.BeginTransaction()
                                 .Hide(this)
                                 .Add<MyOffersFragment>(this)
                                 .AddToBackStack(null)
                                 .Commit();
        }

        private void OpenPromotion(PromotionViewModel.Parameter parameter)
        {
            ParentFragmentManager.BeginTransaction()
                                 .Hide(this)
                                 .Add<PromotionFragment>(this, parameter.ToNavBundle())
                                 .AddToBackStack(null)
                                 .Commit();
        }

        private void SetupBannersList(IReadOnlyList<BannerItemViewModel> banners)
        {
            // The list is copied into the data source; the adapter is rebuilt, not refilled, on
            // each call.
            var datas = banners.ToList();
            // Each banner uses the carousel page layout; binding and clicks are delegated to the
            // two handlers below.
            var adapter = new ObservableRecyclerAdapter<BannerItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.promotion_carousel_page,
                DataSource = datas,
                BindViewHolderDelegate = OnBindBannerInList,
                ClickCallback = OnBannerClicked,
            };

            _bannersList.SetAdapter(adapter);
            // Nested scrolling is turned off so the list does not run its own nested scroll inside
            // the enclosing scroll view.
            _bannersList.NestedScrollingEnabled = false;
        }

        private void OnBannerClicked(CachingViewHolder vh, BannerItemViewModel vm, int pos)
        {
            // Only the banner view model is forwarded; holder and position are ignored.
            ViewModel.OnBannerClicked(vm);
        }

        /// <summary>
        /// Runs for each bound cell. Image and texts are set directly, while the unread indicator
        /// is bound and its binding joins the cell's disposable, so it ends when that disposable is
        /// disposed.
        /// </summary>
        private void OnBindBannerInList(CachingViewHolder holder, BannerItemViewModel entry, int position, CompositeDisposable disposable)
        {
            var image = holder.FindCachedView<ImageView>(Resource.Id.imageView);
            image.FromUrl(entry.ImageUrl);

            var name = holder.FindCachedView<TextView>(Resource.Id.promotion_carousel_page_collection_view_title);
            name.SetText(entry.Name, TextView.BufferType.Normal);

            var date = holder.FindCachedView<TextView>(Resource.Id.promotion_carousel_page_collection_view_date);
            date.SetText(entry.TimePeriod, TextView.BufferType.Normal);

            var indicator = holder.FindCachedView<FrameLayout>(Resource.Id.loyalty_tab_fragment_offers_counter);

            var binding = new EBinding();
            // The indicator is visible while the entry is not viewed and is hidden as soon as
            // IsViewed is true.
            binding.Add(() => indicator.Visibility == Converter.BoolToVisible(!entry.IsViewed));

            binding.AddTo(disposable);
        }

        private void OpenTooltips(TooltipViewModel.Parameter parameter)
        {
            var tooltipBuilder = new TooltipBuilder();
            // Each tooltip target is found inside the card view by id; the numbers (0 for the
            // card, -8 for the rest) are passed to the builder as they are.
            tooltipBuilder.AddView(Resource.Id.loyaltyCardViewContent, TooltipTargetType.LoyaltyCard, 0, parentId: Resource.Id.loyaltyCardView)
                          .AddView(Resource.Id.loyalty_tab_fragment_cashback_layout, TooltipTargetType.Cashback, -8, parentId: Resource.Id.loyaltyCardView)
                          .AddView(Resource.Id.loyalty_tab_fragment_offers_title, TooltipTargetType.Offers, -8, parentId: Resource.Id.loyaltyCardView)
                          .AddView(Resource.Id.loyalty_tab_fragment_bot_banner, TooltipTargetType.BotBanner, -8, parentId: Resource.Id.loyaltyCardView)
                          .AddView(Resource.Id.loyalty_tab_fragment_promotions_title, TooltipTargetType.Promotions, -8, parentId: Resource.Id.loyaltyCardView)
                          .AddView(Resource.Id.loyalty_tab_fragment_banners_layout, TooltipTargetType.Banners, -8, parentId: Resource.Id.loyaltyCardView)
                          .SetScrollView(Resource.Id.loyalty_tab_fragment_scroll_view)
                          .SetTargetView(Resource.Id.loyalty_tab_fragment_scroll_view)
                          .ShowInQueue(_queueManager, parameter);
        }

        /// <summary>
        /// Explicit interface implementation keeps OnRefresh off the fragment's public surface; the
        /// spinner is cleared later by RefreshDoneCommand.
        /// </summary>
        void SwipeRefreshLayout.IOnRefreshListener.OnRefresh()
        {
            ViewModel.RefreshCommand.Trigger();
        }

        private void OpenNewYearGame(Unit _)
        {
            // The game is added on the activity's manager and hides the first fragment in that
            // manager's list, not necessarily this one; First throws InvalidOperationException if
            // the list is empty.
            var activeFragment = Activity!.SupportFragmentManager.Fragments.First();
            Activity
                .SupportFragmentManager
                .BeginTransaction()
                .Hide(activeFragment)
                .Add<NewYearGameFragment>(activeFragment)
                .AddToBackStack(null)
                .Commit();
        }

        private void OpenNewYearSantaPopup(SantaPopupDialogViewModel.Parameter parameter)
        {
            // The Santa popup is queued with its parameter as is, while onboardings below are
            // queued with a navigation bundle.
            _queueManager.Show<SantaPopupDialogFragment>(parameter);
        }

        private void OpenOnboardings(OnboardingsViewModel.Parameter parameter)
        {
            _queueManager.Show<OnboardingsFragment>(parameter.ToNavBundle());
        }

        private void SetupGameView()
        {
            // The layout's visibility follows GameBannerEnabled; when the banner is off, the early
            // return leaves the inner views as the layout defines them.
            _newYearPlayViewLayout!.Visibility = ViewModel.GameBannerEnabled.ToVisibility();

            if (!ViewModel.GameBannerEnabled)
            {
                return;
            }

            // A null, empty or whitespace image URL selects the Lottie animation, loaded from the
            // animation URL under the given cache name; for example, " " takes this path.
            // Otherwise the static image is shown. Invisible rather than Gone keeps the hidden
            // view's space in the layout.
            if (string.IsNullOrWhiteSpace(ViewModel.GameBannerImageUrl))
            {
                _newYearPlayView!.FromUrl(ViewModel.GameBannerAnimationUrl, "game_banner_lottie_animation");
                _newYearPlayView!.Visibility = ViewStates.Visible;
                _newYearPlayViewImage!.Visibility = ViewStates.Invisible;
            }
            else
            {
                _newYearPlayViewImage!.FromUrl(ViewModel.GameBannerImageUrl);
                _newYearPlayViewImage!.Visibility = ViewStates.Visible;
                _newYearPlayView!.Visibility = ViewStates.Invisible;
            }
        }
    }
}
