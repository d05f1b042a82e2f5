/*
 * Runs the home screen: it wires a HomeViewModel's commands and properties to views, popups and
 * navigation, and keeps scrolling and popups in step with the fragment's lifecycle. OnCreate
 * subscribes to navigation and popup commands for the fragment's whole life. OnViewCreated finds
 * the views, builds the banner carousels, season offers and orders blocks, and binds them with
 * lifetimes tied to the view lifecycle, so they are rebuilt for each new view. Popups such as soft
 * update, greetings, tooltips, promotions, onboardings and game popups go through a
 * DroidPopupQueue, which is paused and resumed with the carousels' auto-scrollers on start, stop
 * and hide changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.Widget;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.ViewPager2.Widget;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Catalog.Search;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Deeplinks;
using Lanmerio.Android.Drive;
using Lanmerio.Android.Ecom.AddressStoreSelection;
using Lanmerio.Android.Ecom.Cart;
using Lanmerio.Android.Ecom.PriceChecker;
using Lanmerio.Android.Ecom.Product;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Helpers;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Android.NewYearGame;
using Lanmerio.Android.Profile.Orders;
using Lanmerio.Android.Promotions;
using Lanmerio.Android.Promotions.ExtraPromotions;
using Lanmerio.Android.Tooltips;
using Lanmerio.Android.Common.UiUtils;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.AdminTool.Onboardings;
using AndroidX.Biometric;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.Reviews.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Home;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.NewYearGame;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Promotions;
using Lanmerio.Common.Promotions.ExtraPromotions;
using Lanmerio.Common.Tooltips;
using Lanmerio.Common.Common;
using AsyncAwaitBestPractices;
using Com.Airbnb.Lottie;
using CSharpFunctionalExtensions;
using EBind;
using Google.Android.Material.AppBar;
using Google.Android.Material.BottomNavigation;
using AndroidX.Fragment.App;
using Me.Relex.CircleIndicatorLib;
using Android;
using Android.Content.PM;
using Build = Android.OS.Build;
using Lanmerio.Common.Profile.Notifications;
using VisibilitySwitch;
using static Android.Views.ViewStates;

namespace Lanmerio.Android.Home
{
    /// <summary>
    /// Home screen fragment; it is also the pull-to-refresh listener and the app bar offset
    /// listener, which together decide when a refresh gesture is allowed.
    /// </summary>
    internal sealed class HomeFragment
        : BaseFragment<HomeViewModel>,
            SwipeRefreshLayout.IOnRefreshListener,
            AppBarLayout.IOnOffsetChangedListener
    {
        /// <summary>
        /// Resolves deep links emitted by OpenDeeplinkCommand; the resolution task runs through
        /// ViewModel.RunTask.
        /// </summary>
        private readonly IDeeplinkManager _deeplinkManager;
        /// <summary>
        /// Its session flags decide which queued popups are removed before the popup queue resumes.
        /// </summary>
        private readonly IAdminContext _adminContext;

        /// <summary>
        /// The factory is handed to the base class, which builds the HomeViewModel for this
        /// fragment.
        /// </summary>
        public HomeFragment(Func<AndroidX.Fragment.App.Fragment, HomeViewModel> newViewModel, IDeeplinkManager deeplinkManager, IAdminContext adminContext)
            : base(newViewModel)
        {
            _deeplinkManager = deeplinkManager;
            _adminContext = adminContext;
        }

        protected override int LayoutId => Resource.Layout.HomeFragment;

        /// <summary>
        /// Content view for the Content visual state; its Enabled flag is also switched by the app
        /// bar offset.
        /// </summary>
        SwipeRefreshLayout _swipeRefreshLayout;
        /// <summary>
        /// Created once per fragment in OnCreate, so it outlives view recreation; queued popups are
        /// shown only while it is resumed.
        /// </summary>
        DroidPopupQueue _queueManager;
        ImageView _digitalCatalog;
        RecyclerView _seasonOffersList;
        OrdersBlockViewHandler _ordersBlockViewHandler;
        ViewGroup _newYearPlayViewLayout;
        LottieAnimationView _newYearPlayView;
        ImageView _newYearPlayViewImage;

        /// <summary>
        /// Holds one auto-scroller per carousel of the current view; the start and stop helpers
        /// iterate it, and OnDestroyView empties it.
        /// </summary>
        readonly List<ViewPager2AutoScroller> _sliderScrollers = new List<ViewPager2AutoScroller>();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The queue must exist before the command subscriptions below, because several
            // handlers call _queueManager.Show.
            _queueManager = DroidPopupQueue.CreateFor(this);
            // Binds the queue to the parent fragment manager and disposes it when the fragment is
            // destroyed, not when its view is.
            _queueManager
                .OnCreate(ParentFragmentManager)
                .AutoDisposeOnDestroy(this);

            // OnCreate subscriptions are tied to the fragment itself, so each is made once even if
            // the view is rebuilt.
            ViewModel.OpenSoftUpdatePopupCommand.SafeSubscribe(u => OpenSoftUpdate(), this);

            ViewModel.OpenAddressCheckCommand.SafeSubscribe(p => Show<AddressFragment, AddressViewModel.Parameter>(p), this);

            ViewModel.OpenCatalogCommand.SafeSubscribe(u => NavigateTo<CatalogFragment>(), this);

            ViewModel.OpenSalesAndNewsCommand.SafeSubscribe(u => NavigateTo<SalesAndNewsFragment>(), this);

            ViewModel.OpenProductsCommand.SafeSubscribe(NavigateTo<ProductsFragment, ProductsViewModel.Parameter>, this);

            ViewModel.OpenFavoritesCommand.SafeSubscribe(u => NavigateTo<FavoritesFragment>(), this);

            ViewModel.OpenPromotionDetailsCommand.SafeSubscribe(NavigateTo<PromotionFragment, PromotionViewModel.Parameter>, this);

            // The deep link is resolved with this fragment as the navigation host, and the task is
            // handed to the view model to run.
            ViewModel.OpenDeeplinkCommand.SafeSubscribe(link => ViewModel.RunTask(_deeplinkManager.ResolveDeeplink(this, link)), this);

            ViewModel.OpenShopListCommand.SafeSubscribe(u => NavigateTo<StoresFragment>(true), this);

            ViewModel.ShowPersonalizedTriggerCommand.SafeSubscribe(OpenPersonalizedGreeting, this);
            ViewModel.OpenTooltipsCommand.SafeSubscribe(ShowTooltip, this);
            ViewModel.OpenExtraPromotion.SafeSubscribe(OpenExtraPromotion, this);
            ViewModel.OpenNewYearGamePopupCommand.SafeSubscribe(OpenNewYearGamePopup, this);
            ViewModel.OpenNewYearSantaPopupCommand.SafeSubscribe(OpenNewYearSantaPopup, this);
            ViewModel.OpenNewYearGameCommand.SafeSubscribe(OpenNewYearGame, this);

			// The issuing-area popup gets a callback to open the orders list, so it can navigate
			// without knowing this fragment.
			ViewModel.OrdersHomeViewModel.OpenIssuingZonePopupCommand.SafeSubscribe(parameter =>
            {
                var fragment = Show<IssuingAreaPopupFragment, IssuingAreaViewModel.Parameter>(parameter);
				fragment.NavigateToOrders = NavigateTo<OrdersFragment>;
            }, this);

            ViewModel.OrdersHomeViewModel.OpenIsArrivedPopupCommand.SafeSubscribe(order =>
            {
                // The dialog is awaited inside OpenIsArrivedDialog; here it is fired without
                // awaiting, so the subscription callback returns at once.
                OpenIsArrivedDialog(order).SafeFireAndForget();
            }, this);

            ViewModel.OpenOnboardingsCommand.SafeSubscribe(OpenOnboardings, this);

            ViewModel.ReceiveMethodViewModel.OpenFavoritesCommand.SafeSubscribe(u => NavigateTo<FavoritesFragment>(), this);

            ViewModel.LoyaltyCardViewModel.OpenPurchasesCommand
                .SafeSubscribe(NavigateTo<MyPurchasesFragment, MyPurchasesViewModel.Parameter>, this);

            ViewModel.LoyaltyCardViewModel.OpenPointsBurningCommand
                .SafeSubscribe(_ => NavigateTo<LoyaltyCardPointsExpirationFragment>(), this);

            // Opens the view model's MarksBurningUrl outside the app, in the system browser.
            ViewModel.LoyaltyCardViewModel.OpenStampsBurningCommand
                .SafeSubscribe(_ => LaunchSystemBrowser(ViewModel.LoyaltyCardViewModel.MarksBurningUrl), this);

            // The landscape code screen is told it was opened from Drive through the OpenedFrom
            // parameter.
            ViewModel.LoyaltyCardViewModel.OpenCodeCommand
                .SafeSubscribe(_ => Show<LoyaltyCardPdf417LandscapeFragment, LoyaltyCardQrPreviewViewModel.Parameter>(
                    new LoyaltyCardQrPreviewViewModel.Parameter(LoyaltyCardQrPreviewViewModel.OpenedFrom.Drive)), this);
        }

        /// <summary>
        /// Everything bound here is tied to ViewLifecycleOwner, so it is disposed when the view is
        /// destroyed and made again for the next view.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
            var coordinatorLayout = view.RequireView<CoordinatorLayout>(Resource.Id.coordinator_layout);
            var appBarLayout = view.RequireView<AppBarLayout>(Resource.Id.appBarLayout);
            var nestedScrollView = view.FindViewById<NestedScrollView>(Resource.Id.nested_scroll_view);
            var contentLayout = view.FindViewById<View>(Resource.Id.content_layout);
            var errorLayout = view.FindViewById<View>(Resource.Id.error_layout);

            var errorTitle = errorLayout.FindViewById<TextView>(Resource.Id.error_title);
            var errorMessage = errorLayout.FindViewById<TextView>(Resource.Id.error_message);
            var tryAgainButton = errorLayout.FindViewById<Button>(Resource.Id.try_again);
            var scannerButton = errorLayout.RequireView<Button>(Resource.Id.scanner);
            var searchInput = view.FindViewById<TextView>(Resource.Id.search_input);
            var priceCheckerButton = view.FindViewById<ImageView>(Resource.Id.price_checker_button);
            var receiveMethodView = view.RequireView<ReceiveMethodSelectView>(Resource.Id.receive_method);
            // The receive-method view binds itself to its sub-view-model for the view's lifetime.
            receiveMethodView.Bind(ViewModel.ReceiveMethodViewModel, ViewLifecycleOwner);

            var loyaltyCardView = view.RequireView<LoyaltyCardView>(Resource.Id.loyalty_card_view);
            // The parent fragment is set before Bind, so the card has its host when binding
            // starts.
            loyaltyCardView.SetParentFragment(this);
            loyaltyCardView.Bind(ViewModel.LoyaltyCardViewModel, ViewLifecycleOwner);

            var userNotificationBannerView = view.FindViewById<UserNotificationBannerView>(Resource.Id.userNotificationBannerView);
            var shopsCardButton = view.FindViewById<ViewGroup>(Resource.Id.shopsCardBtn);
            var salesAndNewsCardButton = view.FindViewById<ViewGroup>(Resource.Id.salesAndNewsBtn);
            var suggestionCardButton = view.FindViewById<ViewGroup>(Resource.Id.suggestionBtn);
            var shopsCardTitle = shopsCardButton.RequireView<TextView>(Resource.Id.shopsCardTitle);
            var salesAndNewsCardTitle = salesAndNewsCardButton.RequireView<TextView>(Resource.Id.salesAndNewsCardTitle);
            var suggestionCardTitle = suggestionCardButton.RequireView<TextView>(Resource.Id.suggestionCardTitle);
            var charityTitle = view.FindViewById<TextView>(Resource.Id.charitySubTitle);
            
            // These three fields must be assigned before SetupGameView, which reads them.
            _newYearPlayViewLayout = view.RequireView<ViewGroup>(Resource.Id.newYearPlayViewLayout);
            _newYearPlayView = view.RequireView<LottieAnimationView>(Resource.Id.newYearPlayView);
            _newYearPlayViewImage = view.RequireView<ImageView>(Resource.Id.newYearPlayViewImage);
            
            // Lets OnOffsetChanged turn pull-to-refresh on only while the app bar is fully
            // expanded.
            appBarLayout.AddOnOffsetChangedListener(this);

            _swipeRefreshLayout.SetColorSchemeResources(Resource.Color.brand);
            _swipeRefreshLayout.SetOnRefreshListener(this);

            _digitalCatalog = view.FindViewById<ImageView>(Resource.Id.home_digital_catalog);

            _seasonOffersList = view.RequireView<RecyclerView>(Resource.Id.seasonOffersList);
            _seasonOffersList.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            // The adapter reads ViewModel.SeasonOffers directly and binds each cell through
            // OnBindSeasonOffers.
            var seasonOffersAdapter = new ObservableRecyclerAdapter<SeasonOfferItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.SeasonOfferCell,
                BindViewHolderDelegate = OnBindSeasonOffers,
                DataSource = ViewModel.SeasonOffers
            };
            _seasonOffersList.SetAdapter(seasonOffersAdapter);
            var seasonOffersTitle = view.RequireView<TextView>(Resource.Id.seasonOffersTitle);
            // The title is set once; it is not rebound if the view model's value changes later.
            seasonOffersTitle.Text = ViewModel.SeasonOffersTitle;

            var repeatCompletedOrderView = view.RequireView<View>(Resource.Id.repeatCompletedOrderView);
            var repeatCompletedOrderText = view.RequireView<TextView>(Resource.Id.repeat_completed_order_text);
            
            var firstSlider = view.FindViewById<SliderView>(Resource.Id.first_carousel);
            var secondSlider = view.FindViewById<SliderView>(Resource.Id.second_carousel);
            var thirdSlider = view.FindViewById<SliderView>(Resource.Id.third_carousel);

            // Each slider gets its own adapter, page callbacks and auto-scroller; the returned
            // scrollers are kept so lifecycle methods can start and stop them together.
            var firstAutoScroll = SetupBannerPager(firstSlider);
            var secondAutoScroll = SetupBannerPager(secondSlider);
            var thirdAutoScroll = SetupBannerPager(thirdSlider);

            _sliderScrollers.Add(firstAutoScroll);
            _sliderScrollers.Add(secondAutoScroll);
            _sliderScrollers.Add(thirdAutoScroll);

            // Maps each VisualState to its view; the binding below keeps its State equal to
            // ViewModel.State.
            VisibilitySwitch<VisualState> viewSwitch = new(ViewModel.State)
            {
                { VisualState.Content, _swipeRefreshLayout },
                { VisualState.Preloader, contentLayout },
                { VisualState.Error, errorLayout },
            };

            // Both tap and long press open the search screen through the same handler.
            searchInput.SetOnClickListener(new ViewOnClickListener(OnOpenSearch));
            searchInput.SetOnLongClickListener(new ViewOnLongClickListener(OnOpenSearch));
            searchInput.Text = ViewModel.SearchPlaceholder;

            shopsCardTitle.Text = ViewModel.ShopsCardTitle;
            suggestionCardTitle.Text = ViewModel.SuggestionCardTitle;
            salesAndNewsCardTitle.Text = ViewModel.SalesAndNewsCardTitle;

            var homeOrdersBlock = view.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.homeOrdersBlock);
            var homeOrderCard = view.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.homeOrderCard);
            var seeAllOrdersView = view.FindViewById<LinearLayout>(Resource.Id.seeAllOrdersView);
            var repeatOrderView = view.FindViewById<LinearLayout>(Resource.Id.repeatOrderView);
            var recommendations = view.FindViewById<Recommendations.RecommendationsView>(Resource.Id.recommendationsView);

            // SetupOrderBlock must run before the LastOrder subscription below, because StartWith
            // emits at once and needs _ordersBlockViewHandler to exist.
            SetupOrdersBySelfBlock(view);
            SetupOrderBlock(view);
            SetupGameView();
            // The card shows the one active order; its "I am here" is answered by the view model.
            ViewModel.OrdersHomeViewModel.OnPropertyChanges(x => x.LastOrder)
                .StartWith(ViewModel.OrdersHomeViewModel.LastOrder)
                .SafeSubscribe(order => _ordersBlockViewHandler.Bind(order, ViewLifecycleOwner, _ => Task.CompletedTask), ViewLifecycleOwner);

            // Lambdas written as view == value keep that view property in step with the view
            // model; the three-part entries bind a view's Click event to an action. All entries
            // are disposed with the view lifecycle.
            new EBinding
            {
                () => priceCheckerButton.Visibility == ViewModel.IsPriceCheckerEnabled.ToVisibility(),
                EqualityFlag.If,
                () => _seasonOffersList.Visibility ==
                      ViewModel.SeasonOffersVisible.ToVisibility(),
                () => seasonOffersTitle.Visibility == ViewModel.SeasonOffersVisible.ToVisibility(),
                () => repeatCompletedOrderView.Visibility == ViewModel.OrdersHomeViewModel.HasLastCompletedOrder.ToVisibility(),
                () => repeatCompletedOrderText.Text == ViewModel.OrdersHomeViewModel.RepeatCompletedOrderText,
                () => userNotificationBannerView.Visibility ==
                      (ViewModel.UserNotificationBanner != null).BoolToVisible(),
                () => userNotificationBannerView.Bind(ViewModel.UserNotificationBanner),
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                () => viewSwitch.State == ViewModel.State,
                () => homeOrdersBlock.Visibility ==
                      (ViewModel.OrdersHomeViewModel.LastOrder != null || ViewModel.OrdersHomeViewModel.IsOrdersListLoaded).BoolToVisible(),
                () => homeOrderCard.Visibility == (ViewModel.OrdersHomeViewModel.LastOrder != null).BoolToVisible(),
                () => charityTitle.Text == ViewModel.CharityTitle,
                () => charityTitle.Visibility ==
                      ViewModel.CharityTitleVisible.ToVisibility(),
                { tryAgainButton, nameof(Button.Click), () => ViewModel.OnRetry() },
                { scannerButton, nameof(Button.Click), () => Show<LoyaltyCardPdf417PortraitFragment>() },
                { priceCheckerButton, nameof(Button.Click), () => ViewModel.OnPriceCheckerClicked() },
                { shopsCardButton, nameof(ViewGroup.Click), () => ViewModel.OnOpenShopListClicked() },
                { salesAndNewsCardButton, nameof(ViewGroup.Click), () => ViewModel.OnOpenSalesAndNewsClicked() },
                { suggestionCardButton, nameof(ViewGroup.Click), () => ViewModel.MyOffersClicked() },
                { seeAllOrdersView, nameof(ViewGroup.Click), ViewModel.OpenOrders },
                { homeOrderCard, nameof(ViewGroup.Click), ViewModel.OrdersHomeViewModel.OpenDetails },
                { repeatOrderView, nameof(ViewGroup.Click),
                    () => ViewModel.OrdersHomeViewModel.RepeatOrder() },
                { repeatCompletedOrderView, nameof(ViewGroup.Click), ViewModel.OrdersHomeViewModel.RepeatLastCompletedOrderCommand.Trigger },
                { _newYearPlayView, nameof(AppBarLayout.Click), ViewModel.OnPlayTap },
                { _newYearPlayViewImage, nameof(AppBarLayout.Click), ViewModel.OnPlayTap },
                { _digitalCatalog, nameof(ImageView.Click), () => ViewModel.OnBannerClicked(ViewModel.DigitalCatalogBanner) },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // StartWith pushes the current banner at once, so the catalog image is filled before
            // the first change notification.
            ViewModel.OnPropertyChanges(x => x.DigitalCatalogBanner)
                .StartWith(ViewModel.DigitalCatalogBanner)
                .SafeSubscribe(SetupDigitalCatalog, ViewLifecycleOwner);

            // Each carousel receives its current banner list first and then every replacement;
            // SyncBanners decides visibility and indicator dots from the list size.
            ViewModel.OnPropertyChanges(x => x.FirstSlider)
				.StartWith(ViewModel.FirstSlider)
                .SafeSubscribe(newBanners =>
                {
                    SyncBanners(newBanners, firstSlider);
                }, ViewLifecycleOwner);

            ViewModel.OnPropertyChanges(x => x.SecondSlider)
				.StartWith(ViewModel.SecondSlider)
                .SafeSubscribe(newBanners =>
                {
                    SyncBanners(newBanners, secondSlider);
                }, ViewLifecycleOwner);

            ViewModel.OnPropertyChanges(x => x.ThirdSlider)
				.StartWith(ViewModel.ThirdSlider)
                .SafeSubscribe(newBanners =>
                {
                    SyncBanners(newBanners, thirdSlider);
                }, ViewLifecycleOwner);

            ViewModel.OpenPriceChecker
                .SafeSubscribe(_ => NavigateTo<PriceCheckerFragment>(), ViewLifecycleOwner);

            ViewModel.OnNavigateOrders
                .SafeSubscribe(x => NavigateTo<OrdersFragment>(), ViewLifecycleOwner);
            
            ViewModel.OrdersHomeViewModel.NavigateToOrderDetailsCommand
                .SafeSubscribe(NavigateTo<OrderDetailsFragment, OrderDetailsViewModel.Parameter>, ViewLifecycleOwner);

            // Switches the bottom navigation to the cart tab instead of pushing a fragment.
            ViewModel.OrdersHomeViewModel.OnOpenCartCommand
                .SafeSubscribe(_ => NavigateToTab(Resource.Id.cart_graph), ViewLifecycleOwner);

            ViewModel.OpenPaymentCommand
                .SafeSubscribe(NavigateTo<CheckoutWebViewFragment, CheckoutWebViewModel.Parameter>, ViewLifecycleOwner);

            // Returns the season offers list to its first item when the view model asks.
            ViewModel.SeasonOffersScrollCommand.SafeSubscribe(_ => _seasonOffersList.ScrollToPosition(0), ViewLifecycleOwner);

            // Stops the refresh spinner that the swipe gesture started; OnRefresh does not stop it
            // itself.
            ViewModel.RefreshDoneCommand
                .SafeSubscribe(_ => _swipeRefreshLayout.Refreshing = false, ViewLifecycleOwner);

            ViewModel.Recommendations
                .ShowQtyDialogCommand
                .SafeSubscribe(ShowQtyRecommendationsInputDialog, ViewLifecycleOwner);

            // The recommendations view is given the nested scroll view of this screen together
            // with its view model.
            recommendations.SetupWithScrollView(ViewModel.Recommendations, ViewLifecycleOwner, nestedScrollView);

            var recommendationsTitle = recommendations.FindViewById(Resource.Id.recommendationsTitle);
            // Padding is applied only if the recommendations view contains the title view.
            recommendationsTitle?.SetPaddingDp(20, 5, 20, 10);

            ViewModel.Recommendations
                .ShowAllCommand.SafeSubscribe(NavigateTo<StaticProductListFragment,
                    StaticProductListViewModel.Parameter>, ViewLifecycleOwner);
            ViewModel.Recommendations
                .NavigateToProductCommand.SafeSubscribe(NavigateTo<ProductDetailsFragment,
                    ProductDetailsViewModel.Parameter>, ViewLifecycleOwner);

            ViewModel.Recommendations.OpenReviewsCommand
                .SafeSubscribe(p => NavigateTo<ProductReviewsFragment, ProductReviewsViewModel.Parameter>(p),
                    ViewLifecycleOwner);

            ViewModel.OpenMyOffersCommand
                .SafeSubscribe(_ => NavigateTo<MyOffersFragment>(), ViewLifecycleOwner);
        }

        /// <summary>
        /// Popups resume only if the fragment is visible; when hidden, OnHiddenChanged resumes them
        /// on show. The notification permission check runs on every start.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            if (!IsHidden)
            {
                ResumeQueueManager();
            }

            StartCarouselsScrolling();
            RequestNotificationPermission();
        }

        /// <summary>
        /// Pauses the queue only if it was resumed for a visible fragment, which matches the check
        /// in OnStart.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
            if (!IsHidden)
            {
                _queueManager.OnPause();
            }

            StopCarouselsScrolling();
        }

        /// <summary>
        /// A hidden fragment stays started, so hiding and showing pause and resume popups and
        /// carousels here instead of in OnStart and OnStop.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            if (hidden)
            {
                _queueManager.OnPause();
                StopCarouselsScrolling();
            }
            else
            {
                ResumeQueueManager();
                StartCarouselsScrolling();
            }
        }

        /// <summary>
        /// Clearing drops scrollers tied to the destroyed view's pagers; without it, the next
        /// OnViewCreated would add three more and the old ones would still be started and stopped.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _sliderScrollers.Clear();
        }

        /// <summary>
        /// Removes popups that the admin context marks as already shown, then resumes the queue so
        /// they are not shown a second time.
        /// </summary>
        private void ResumeQueueManager()
        {
            //Admin scenario
            if (_adminContext.ShowedTooltipThisSession)
            {
                _queueManager.RemoveFromQueue<TooltipFragment>();
            }

            if (_adminContext.ShowedGameAnimationPopup)
            {
                _queueManager.RemoveFromQueue<SantaPopupDialogFragment>();
            }
            
            _queueManager.OnResume();
        }

        /// <summary>
        /// The list starts Gone; the binding below shows it once IsOrdersListLoaded is true and
        /// feeds it OrdersHomeViewModel.Orders.
        /// </summary>
        private void SetupOrdersBySelfBlock(View view)
        {
            var ordersRecyclerView = view.FindViewById<EndlessRecyclerView>(Resource.Id.homeOrdersListView);
            ordersRecyclerView.Visibility = Gone;
            ordersRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));

            var purchasesAdapter = new ObservableRecyclerAdapter<OrderItemViewModel, CachingViewHolder>
            {
                CreateViewHolderDelegate = CreateViewHolderDelegate,
                GetItemViewTypeDelegate = GetItemViewTypeDelegate,
                BindViewHolderDelegate = BindViewHolderDelegate,
            };
            ordersRecyclerView.SetAdapter(purchasesAdapter);

            new EBinding
            {
                () => purchasesAdapter.DataSource == ViewModel.OrdersHomeViewModel.Orders,
                () => ordersRecyclerView.Visibility == ViewModel.OrdersHomeViewModel.IsOrdersListLoaded.BoolToVisible(),
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
        
        /// <summary>
        /// The cell is inflated with attachToRoot false because the RecyclerView attaches it
        /// itself. Only the multi-order layout has a holder; any other layout id throws.
        /// </summary>
        private CachingViewHolder CreateViewHolderDelegate(ViewGroup recyclerView, int cellLayoutId)
        {
            var itemView = LayoutInflater.Inflate(cellLayoutId, recyclerView, false);
            if (cellLayoutId == Resource.Layout.HomeMultiOrderViewHolderCellLayout)
            {
                return new MultiOrdersHomeItemViewHolder(itemView, Context, ViewModel);
            }
            
            throw new NotImplementedException($"Cannot resolve any ViewHolder for {cellLayoutId} cell layout id");
        }

        /// <summary>
        /// Every position reports the multi-order layout, so CreateViewHolderDelegate always takes
        /// its supported branch.
        /// </summary>
        private int GetItemViewTypeDelegate(int position)
            => Resource.Layout.HomeMultiOrderViewHolderCellLayout;
        
        /// <summary>
        /// Holders of any other type are left unbound.
        /// </summary>
        private void BindViewHolderDelegate(CachingViewHolder holder, OrderItemViewModel model, int position, CompositeDisposable disposable)
        {
            if (holder is MultiOrdersHomeItemViewHolder holderType)
            {
                holderType.DoBind(model, disposable);
            }
        }
        
        private void SetupOrderBlock(View view)
        {
            var myOrdersTitle = view.RequireView<TextView>(Resource.Id.myOrdersTitle);
            myOrdersTitle.Text = ViewModel.OrdersHomeViewModel.OrdersBlockTitle;

            // The handler captures the order card's child views once per view; the LastOrder
            // subscription calls its Bind.
            _ordersBlockViewHandler = new OrdersBlockViewHandler(view);
        }

        /// <summary>
        /// Reads the game banner settings once at view creation. When the image URL is null, empty
        /// or whitespace, the animation is loaded from its URL; otherwise the static image is used.
        /// The unused view is set Invisible, not Gone, so it keeps its layout space.
        /// </summary>
        private void SetupGameView()
        {
            _newYearPlayViewLayout.Visibility = ViewModel.GameBannerEnabled.ToVisibility();
            
            if (!ViewModel.GameBannerEnabled)
                return;
            
            if (string.IsNullOrWhiteSpace(ViewModel.GameBannerImageUrl))
            {
                // The string is passed to FromUrl next to the animation URL.
                _newYearPlayView.FromUrl(ViewModel.GameBannerAnimationUrl, "game_banner_lottie_animation");
                _newYearPlayView.Visibility = Visible;
                _newYearPlayViewImage.Visibility = Invisible;
            }
            else
            {
                _newYearPlayViewImage.FromUrl(ViewModel.GameBannerImageUrl);
                _newYearPlayViewImage.Visibility = Visible;
                _newYearPlayView.Visibility = Invisible;
            }
        }

        /// <summary>
        /// Sizes a carousel from the screen width and builds its endless adapter, page callbacks
        /// and auto-scroller. For example, a screen 1080 px wide with 20 px of pager padding on
        /// each side gives 1040 / 2.1612904 ≈ 481.2, so the container height becomes 481 px.
        /// </summary>
        private ViewPager2AutoScroller SetupBannerPager(
            SliderView slider)
        {
            var widthPixels = Resources.DisplayMetrics.WidthPixels - slider.ViewPager.PaddingStart - slider.ViewPager.PaddingEnd;

            var dynamicHeight = widthPixels / 2.1612904f;

            var container = slider.TouchListener;
            var pager = slider.ViewPager;

            // Height is set on the touch container, not on the pager, and RequestLayout applies
            // the new size.
            var layoutParams = container.LayoutParameters!;
            layoutParams.Height = (int)dynamicHeight;
            container.LayoutParameters = layoutParams;
            container.RequestLayout();

            // The adapter starts with no data; SyncBanners sets its DataSource when a banner list
            // arrives.
            var adapter = new EndlessRecyclerAdapter<BannerItemViewModel>
            {
                MinItemsForEndless = 3,
                CellLayoutId = Resource.Layout.BannerSlideCell,
                BindViewHolderDelegate = OnBindBanner,
            };

            // Keeps two pages on each side attached, so neighbouring banners are ready while
            // swiping; the transformer puts a 10 dp gap between pages.
            pager.OffscreenPageLimit = 2;
            pager.SetPageTransformer(new MarginPageTransformer(Lanmerio.Android.Base.Converter.DpToPx(10)));
            pager.Adapter = adapter;

            // Scrolls every BannerAutoscrollDelay seconds, waits 3 seconds after a touch before
            // going on, and asks the adapter for its start position.
            var autoScroll = new ViewPager2AutoScroller(pager)
            {
                Interval = TimeSpan.FromSeconds(ViewModel.BannerAutoscrollDelay), 
                InterruptedDelay = TimeSpan.FromSeconds(3), 
                InitialPosition = () => adapter.FirstItemAdapterPosition
            };

            // Touches on the container reach the scroller, so a user swipe interrupts automatic
            // scrolling.
            container.AddTouchListener(autoScroll);

            pager.RegisterOnPageChangeCallback(new ViewPager2OnPageChangeCallback(position =>
            {
                // Adapter positions of the endless list are mapped back to the banner index before
                // the indicator moves.
                var realPosition = adapter.RealPosition(position);
                slider.Indicator.AnimatePageSelected(realPosition);
            },
            (position, positionOffset, _) =>
            {
                var endlessAdapter = (EndlessRecyclerAdapter<BannerItemViewModel>)pager?.Adapter;
                var realPosition = endlessAdapter!.RealPosition(position);
                // Reports a banner as shown when the page is less than 0.2 of a page from settling
                // and its real index is inside DataSource; page scrolling reports many times
                // during one swipe, so the trigger can repeat for the same banner.
                if (positionOffset < 0.2f
                    && endlessAdapter != null
                    && endlessAdapter.DataSource.Count > realPosition)
                {
                    ViewModel.BannerShownCommand.Trigger(endlessAdapter.DataSource[realPosition]);
                }
            }));

            return autoScroll;
        }

        /// <summary>
        /// Loads the slide image and ties the click binding to the disposable the adapter passes
        /// for this bind.
        /// </summary>
        private void OnBindBanner(CachingViewHolder holder, BannerItemViewModel model, int position,
            CompositeDisposable disposable)
        {
            var image = holder.FindCachedView<ImageView>(Resource.Id.BannerSlideImage);
            image.FromUrl(model.ImageUrl);

            new EBinding
            {
                { holder.ItemView, nameof(holder.ItemView.Click), () => ViewModel.OnBannerClicked(model) },
            }.AddTo(disposable);
        }

        /// <summary>
        /// With 0 banners the slider is hidden and nothing else changes; with 1 it is shown without
        /// indicator dots; with 2 or more the dots are rebuilt, one per banner, starting at dot 0.
        /// </summary>
        private static void SyncBanners(IReadOnlyList<BannerItemViewModel> newBanners, SliderView slider)
        {
            var needsToShow = newBanners.Count > 0;
            var shouldAutoScroll = newBanners.Count > 1;

            slider.Visibility = needsToShow.BoolToVisible();

            if (!needsToShow)
                return;

            var indicator = slider.Indicator;
            var pager = slider.ViewPager;
            var adapter = (EndlessRecyclerAdapter<BannerItemViewModel>)slider.ViewPager.Adapter!;

            // The adapter gets its own list copy, then the pager jumps without animation to the
            // adapter's first item position.
            adapter.DataSource = newBanners.ToList();
            pager.SetCurrentItem(adapter.FirstItemAdapterPosition, false);

            indicator.Visibility = shouldAutoScroll.BoolToVisible();
            if (shouldAutoScroll)
            {
                indicator.CreateIndicators(adapter.DataSource.Count, 0);
            }
        }

        /// <summary>
        /// Both act on whatever scrollers the current view registered; after OnDestroyView the list
        /// is empty and they do nothing.
        /// </summary>
        private void StartCarouselsScrolling() => _sliderScrollers.ForEach(x => x.Start());
        private void StopCarouselsScrolling() => _sliderScrollers.ForEach(x => x.Stop());

        private void OpenSoftUpdate()
        {
            _queueManager.Show<SoftUpdateFragment>();
        }

        /// <summary>
        /// Nothing happens unless the user agrees and a current AppCompatActivity exists; then the
        /// arrival call is started without awaiting and the confirmation popup opens at once.
        /// </summary>
        private async Task OpenIsArrivedDialog(OrderItemViewModel order)
        {
            var result = await ShowAutoDialog(order);
            if (result is AgreeState.Agree && Xamarin.Essentials.Platform.CurrentActivity is AppCompatActivity activity)
            {
                ViewModel.OnIAmHereWithAuto().SafeFireAndForget();
                Show<AlreadyBringingPopupFragment>();
            }
        }

        private void OpenPersonalizedGreeting(Unit p)
        {
            _queueManager.Show<LoyaltyPersonalizedGreetingFragment>();
        }
        
        private void OpenNewYearGamePopup(Unit p)
        {
            _queueManager.Show<NewYearGamePopupDialogFragment>();
        }

        private void OpenNewYearSantaPopup(SantaPopupDialogViewModel.Parameter parameter)
        {
            _queueManager.Show<SantaPopupDialogFragment>(parameter);
        }

		private void OpenNewYearGame(Unit _)
		{
            // Added to the activity's main container, not this tab's, and pushed on the back stack
            // so Back removes it.
            Activity.SupportFragmentManager.BeginTransaction()
                .Add<NewYearGameFragment>(this, containerId: Resource.Id.mainContainer)
                .AddToBackStack(null)
                .Commit();
        }

		/// <summary>
		/// Reports the click to the view model first, then adds the search screen over the full tab
		/// on the parent fragment manager; Add keeps the home fragment underneath and the back
		/// stack entry lets Back return to it.
		/// </summary>
		void OnOpenSearch(View obj)
        {
            ViewModel.OnSearchClicked();
            ParentFragmentManager.BeginTransaction()
                .Add<SearchProductsResultFragment>(this, containerId: Resource.Id.fullTabFrameLayout)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Selecting an item on the bottom navigation switches tabs; if the activity has no such
        /// view, the call does nothing.
        /// </summary>
        private void NavigateToTab(int resourceId)
        {
            var bottomNavigation = Activity.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);
            if (bottomNavigation == null) return;
            bottomNavigation.SelectedItemId = resourceId;
        }

        /// <summary>
        /// Only starts the refresh; the spinner stops when RefreshDoneCommand fires.
        /// </summary>
        void SwipeRefreshLayout.IOnRefreshListener.OnRefresh() => ViewModel.RefreshCommand.Trigger();

        /// <summary>
        /// Shows the arrival question for this order and returns its result task. Without a current
        /// AppCompatActivity it returns Skip at once, which OpenIsArrivedDialog treats as no.
        /// </summary>
        Task<AgreeState> ShowAutoDialog(OrderItemViewModel order)
        {
            var activity = Xamarin.Essentials.Platform.CurrentActivity as AppCompatActivity;
            if (activity != null)
            {
                var parameter = new AskIsPersonArrivedViewModel.Parameter(order.OrderId);
                var fragment = Show<AskIsPersonArrivedFragment, AskIsPersonArrivedViewModel.Parameter>(parameter);
                return fragment.Execute();
            }

            return Task.FromResult(AgreeState.Skip);
        }

        /// <summary>
        /// Parameters are packed into a navigation bundle before the onboarding is queued.
        /// </summary>
        private void OpenOnboardings(OnboardingsViewModel.Parameter parameter)
        {
            _queueManager.Show<OnboardingsFragment>(parameter.ToNavBundle());
        }

        /// <summary>
        /// Registers each home view id with its tooltip target type and offset, plus the scroll
        /// view and root view, then queues the tooltip with the view model's parameter.
        /// </summary>
        private void ShowTooltip(TooltipViewModel.Parameter parameter)
        {
            var builder = new TooltipBuilder();

            builder = builder.AddView(Resource.Id.salesAndNewsBtn, TooltipTargetType.SaleAndNews, 0f)
                .AddView(Resource.Id.seasonOffersList, TooltipTargetType.SeasonOffers, -8f)
                .AddView(Resource.Id.suggestionBtn, TooltipTargetType.Offer, -8f)
                .AddView(Resource.Id.recommendationsView, TooltipTargetType.Recommendations, -8f)
                .AddView(Resource.Id.first_carousel, TooltipTargetType.Banner, -8f)
                .AddView(Resource.Id.loyalty_card_view, TooltipTargetType.LoyaltyCard, -8f)
                .AddView(Resource.Id.price_checker_button, TooltipTargetType.Search, -8f, 12)
                .SetScrollView(Resource.Id.nested_scroll_view)
                .SetTargetView(Resource.Id.coordinator_layout);

            builder.ShowInQueue(_queueManager, parameter);
        }

        private void OpenExtraPromotion(ExtraPromotionViewModel.Parameter promotion)
        {
            _queueManager.Show<ExtraPromotionFragment>(promotion);
        }

        /// <summary>
        /// Visibility follows DigitalCatalogVisible, not whether a banner exists; a null banner
        /// leaves the previously loaded image in place.
        /// </summary>
        private void SetupDigitalCatalog(BannerItemViewModel item)
        {
            _digitalCatalog.Visibility = ViewModel.DigitalCatalogVisible.BoolToVisible();
            if (item != null)
            {
                _digitalCatalog.FromUrl(item.ImageUrl);
            }
        }

        /// <summary>
        /// Asks for notification permission only on Android 13 (Tiramisu) and later, only when not
        /// yet granted, and not when the system says a rationale should be shown; since this runs
        /// on each start, the request can recur until one of those exits applies.
        /// </summary>
        private void RequestNotificationPermission()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu) 
                return;
            
            if (ContextCompat.CheckSelfPermission(Context, Manifest.Permission.PostNotifications) == Permission.Granted)
                return;
            
            if (ShouldShowRequestPermissionRationale(Manifest.Permission.PostNotifications))
                return;
            
            RequestPermissions(new[] { Manifest.Permission.PostNotifications }, 865);
        }

        /// <summary>
        /// The click binding is tied to the disposable passed for this bind and triggers
        /// SeasonOfferClickCommand with the bound offer.
        /// </summary>
        private void OnBindSeasonOffers(CachingViewHolder holder, SeasonOfferItemViewModel model, int position,
            CompositeDisposable disposable)
        {
            var image = holder.RequireCachedView<ImageView>(Resource.Id.bannerImage);
            image.FromUrl(model.ImageUrl);

            new EBinding
            {
                { holder.ItemView, nameof(holder.ItemView.Click),
                    () => ViewModel.SeasonOfferClickCommand.Trigger(model) },
            }.AddTo(disposable);
        }

        /// <summary>
        /// An offset of 0 means the app bar is fully expanded; any collapse disables
        /// pull-to-refresh, so a downward drag scrolls the app bar back first.
        /// </summary>
        public void OnOffsetChanged(AppBarLayout appBarLayout, int verticalOffset) => _swipeRefreshLayout.Enabled = verticalOffset == 0;

        /// <summary>
        /// Delegates to the static dialog of the product cell, so recommendations use the same
        /// quantity input as product lists.
        /// </summary>
        private void ShowQtyRecommendationsInputDialog(ProductItemViewModel vm) => ProductItemViewHolder.ShowQtyInputDialog(vm, LayoutInflater, Context);

        /// <summary>
        /// Represents orders block on home screen.
        /// </summary>
        private class OrdersBlockViewHandler
        {
            /// <summary>
            /// These views are found once in the constructor and reused for every order passed to
            /// Bind.
            /// </summary>
            readonly ImageView _icon;
            readonly Button _readyButton;
            readonly TextView _storeTextView;
            readonly LastOrderHeaderLayout _header;
            /// <summary>
            /// Holds the previous order's bindings so the next Bind can drop them.
            /// </summary>
            readonly CompositeDisposable _disposables = new();

            public OrdersBlockViewHandler(View parent)
            {
                _readyButton = parent.RequireView<Button>(Resource.Id.readyButton);
                _icon = parent.RequireView<ImageView>(Resource.Id.imageIcon);
                _header = parent.RequireView<LastOrderHeaderLayout>(Resource.Id.lastOrderHeaderLayout);
                _storeTextView = parent.RequireView<TextView>(Resource.Id.storeTextView);
            }

            /// <summary>
            /// Clearing first stops bindings of the previous order; a null order leaves the block
            /// unbound. Each subscription is disposed either by the next Bind or by the lifecycle
            /// owner's destroy, whichever comes first.
            /// </summary>
            public void Bind(LastOrderViewModel? vm, ILifecycleOwner lifecycleOwner, Func<Unit, Task> openIsArrivedDialog)
            {
                _disposables.Clear();
                if (vm is null) return;

                // Each trigger of the command is passed through PerformDebouncingTask with the
                // callback given to Bind.
                vm.OpenIsArrivedDialogCommand
                    .PerformDebouncingTask(openIsArrivedDialog)
                    .Subscribe()
                    .AutoDisposeOnDestroy(lifecycleOwner)
                    .AddTo(_disposables);

                // The ready button both shows the view model's text and visibility and, on click,
                // triggers the same command subscribed above.
                new EBinding
                {
                    () => _readyButton.Text == vm.ReadyToReceiveDriveText,
                    () => _icon.SetImageResource(vm.ReceivingMethod.FromReceiveMethodToIcon()),
                    () => _storeTextView.Text == vm.StoreName,
                    () => _header.Bind(vm.HeaderViewModel),
                    () => _readyButton.Visibility == vm.IsReadyToReceiveButtonVisible.BoolToVisible(),
                    { _readyButton, nameof(_readyButton.Click), vm.OpenIsArrivedDialogCommand.Trigger },
                }
                    .AutoDisposeOnDestroy(lifecycleOwner)
                    .AddTo(_disposables);
            }
        }
    }
}
