/*
 * Drives the profile screen from a ProfileViewModel: OnCreate subscribes one handler to each of
 * the view model's navigate commands, and OnViewCreated looks up the layout's views, copies fixed
 * texts from the view model and binds state, visibility and click handlers. Two clicks trigger
 * commands directly, the authorize button is handled here, and the rest call view model methods.
 * Most handlers hide this fragment and add the target screen in the parent fragment manager on the
 * back stack. Social status and authorization open bottom sheets through the activity's fragment
 * manager instead.
 */
using System;
using System.Reactive;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.DeveloperMenu;
using Lanmerio.Android.DynamicFeedback;
using Lanmerio.Android.Drive;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Android.InfoPages;
using Lanmerio.Android.Profile.GiftCards;
using Lanmerio.Android.Profile.Orders;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using Lanmerio.Common.Profile;
using Microsoft.AppCenter.Analytics;
using VisibilitySwitch;
using Lanmerio.Android.SupportChat;
using Android.Content;
using Lanmerio.Android.Profile.SocialStatus;
using AndroidX.Fragment.App;
using Google.Android.Material.BottomSheet;
using Lanmerio.Android.LanmerioPay;
using Lanmerio.Android.Promotions;

namespace Lanmerio.Android.Profile
{
    partial class ProfileFragment : BaseFragment<ProfileViewModel>
    {
        /// <summary>
        /// Used only by NavigateToSocialStatus to create the two social status sheets.
        /// Authorization uses the activity's own FragmentManager.FragmentFactory instead.
        /// </summary>
        private readonly FragmentFactory _fragmentFactory;

        /// <summary>
        /// newViewModel goes to the base class. The factory is kept for the social status sheets.
        /// </summary>
        public ProfileFragment(
            Func<Fragment, ProfileViewModel> newViewModel,
            FragmentFactory fragmentFactory) : base(newViewModel)
        {
            _fragmentFactory = fragmentFactory;
        }

        /// <summary>
        /// Every id looked up in OnViewCreated must exist in this layout. FindViewById returns null
        /// for a missing id, so the later Text or Visibility use would throw.
        /// </summary>
        protected override int LayoutId => Resource.Layout.fragment_profile;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Subscribing in OnCreate rather than OnViewCreated means it happens once per fragment
            // instance. OnViewCreated can run again when the view is recreated, and subscribing
            // there could add duplicate handlers.
            ViewModel.NavigateToSafeEntranceCommand.SafeSubscribe(NavigateToSafeEntranceMenu, this);
            ViewModel.NavigateToUserDataCommand.SafeSubscribe(NavigateToUserData, this);
            ViewModel.NavigateToUserOrdersCommand.SafeSubscribe(NavigateToUserOrders, this);
            ViewModel.NavigateToUserFavoritesCommand.SafeSubscribe(NavigateToUserFavorites, this);
            // NavigateToGiftCards takes no argument, so the command's value is discarded.
            ViewModel.NavigateToGiftCardsCommand.SafeSubscribe(_ => NavigateToGiftCards(), this);
            ViewModel.NavigateToUserCarsCommand.SafeSubscribe(NavigateToUserCars, this);
            ViewModel.NavigateToUserAddressesCommand.SafeSubscribe(NavigateToUserAddresses, this);
            ViewModel.NavigateToUserCardsCommand.SafeSubscribe(NavigateToUserCards, this);
            ViewModel.NavigateToUserSubscriptionsCommand.SafeSubscribe(NavigateToUserSubscriptions, this);
            ViewModel.NavigateToStoresCommand.SafeSubscribe(NavigateToStores, this);
            ViewModel.NavigateToInfoPagesCommand.SafeSubscribe(NavigateToInfoPages, this);
            ViewModel.NavigateToInfoPageCommand.SafeSubscribe(NavigateToInfoPage, this);
            // Sales and news goes through the base class's generic NavigateTo rather than a
            // hand-built transaction like most handlers here.
            ViewModel.NavigateToSalesAndNewsCommand.SafeSubscribe(_ => NavigateTo<SalesAndNewsFragment>(), this);
            ViewModel.NavigateToFAQCommand.SafeSubscribe(NavigateToFAQ, this);
            ViewModel.NavigateToTutorialsCommand.SafeSubscribe(NavigateToTutorials, this);
            ViewModel.NavigateToDevMenuCommand.SafeSubscribe(NavigateToDevMenu, this);
            // The command's value is forwarded as the typed parameter of MyPurchasesFragment.
            ViewModel.NavigateToPurchaseHistoryCommand.SafeSubscribe(p => NavigateTo<MyPurchasesFragment, MyPurchasesViewModel.Parameter>(p), this);
            ViewModel.NavigateToSocialStatusCommand.SafeSubscribe(NavigateToSocialStatus, this);
            ViewModel.NavigateToLanmerioPayCommand.SafeSubscribe(NavigateToLanmerioPay, this);
            ViewModel.NavigateToFeedbackCommand.SafeSubscribe(NavigateToFeedback, this);
            ViewModel.NavigateToChatCommand.SafeSubscribe(NavigateToChat, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // These two panes are the only ones registered with the visibility switch below, for
            // the Loading and Content states.
            var loader = view.FindViewById(Resource.Id.view_loader);
            var content = view.FindViewById(Resource.Id.view_content);

            var authorizedHeader = view.FindViewById(Resource.Id.stub_authorized_header);
            var authorizedUserName = view.FindViewById<TextView>(Resource.Id.tv_authorized_user_name);

            var navUserHeader = view.FindViewById<View>(Resource.Id.stub_navigation_user_header);
            // The label and the button are looked up inside navUserHeader, not the root view, so
            // they must be children of that header.
            var unauthorizedUserLabel = navUserHeader.FindViewById<TextView>(Resource.Id.tv_unauthorized_user_label);
            var authorizeButton = navUserHeader.FindViewById<Button>(Resource.Id.btn_authorize);

            var helpSectionHeader = view.FindViewById<TextView>(Resource.Id.tv_help_section_header);
            var feedbackSectionHeader = view.FindViewById<TextView>(Resource.Id.tv_feedback_section_header);

            var navModify = view.FindViewById<NavigationCellView>(Resource.Id.ncv_modify);
            var navUserOrders = view.FindViewById<NavigationCellView>(Resource.Id.ncv_orders);
            var navFavorites = view.FindViewById<NavigationCellView>(Resource.Id.ncv_favorites);
            var userGiftCardsView = view.RequireView<NavigationCellView>(Resource.Id.ncv_cards);
            var userCardsView = view.RequireView<NavigationCellView>(Resource.Id.ncv_user_cards);
            var salesAndNews = view.RequireView<NavigationCellView>(Resource.Id.ncv_sales_and_news);
            var userCarsView = view.FindViewById<NavigationCellView>(Resource.Id.ncv_cars);
            var lanmerioPayView = view.FindViewById<NavigationCellView>(Resource.Id.ncv_lanmerio_pay);
            var navStores = view.FindViewById<NavigationCellView>(Resource.Id.ncv_stores);
            var aboutDeliveryView = view.FindViewById<NavigationCellView>(Resource.Id.ncv_about_delivery);
            var aboutRefundView = view.FindViewById<NavigationCellView>(Resource.Id.about_refund);
            var navVacancy = view.FindViewById<NavigationCellView>(Resource.Id.ncv_vacancy);
            var navFAQ = view.FindViewById<NavigationCellView>(Resource.Id.ncv_frequently_asked_questions);
            var navTutorials = view.FindViewById<NavigationCellView>(Resource.Id.ncv_tutorials);
            var navCall = view.FindViewById<NavigationCellView>(Resource.Id.ncv_call);
            var navWrite = view.FindViewById<NavigationCellView>(Resource.Id.ncv_write);
            var feedbackChatView = view.RequireView<NavigationCellView>(Resource.Id.ncv_chat);
            // The unread badge and its counter are children of the chat cell. Their visibility and
            // text are bound separately below.
            var feedbackUnreadView = feedbackChatView.FindViewById<LinearLayout>(Resource.Id.ll_unread_messages);
            var feedbackUnreadText = feedbackChatView.FindViewById<TextView>(Resource.Id.tv_unread_messages);
            // documentsSection is the header whose visibility is bound. documentsSectionTextView
            // is the cell that receives the text and the click.
            var documentsSection = view.FindViewById(Resource.Id.stub_documents_header);
            var documentsSectionTextView = view.FindViewById<NavigationCellView>(Resource.Id.ncv_documents);

            var versionTextView = view.FindViewById<TextView>(Resource.Id.tv_version);
            var muidTextView = view.FindViewById<TextView>(Resource.Id.tv_muid);
            var socialStatusView = view.FindViewById<NavigationCellView>(Resource.Id.ncv_social_status);

            var safeEntranceView = view.FindViewById<NavigationCellView>(Resource.Id.ncv_safe_entrance);
            var purchaseHistoryView = view.FindViewById<NavigationCellView>(Resource.Id.ncv_purchase_history);

            // These texts are assigned once when the view is created and are not bound. A later
            // change in the view model is not shown until the view is rebuilt. purchaseHistoryView
            // gets no text here.
            helpSectionHeader.Text = ViewModel.HelpSectionHeaderText;
            feedbackSectionHeader.Text = ViewModel.FeedbackSectionHeaderText;
            navModify.Text = ViewModel.UserDataText;
            navUserOrders.Text = ViewModel.UserOrdersText;
            navFavorites.Text = ViewModel.UserFavoritesText;
            userGiftCardsView.Text = ViewModel.UserGiftCardsText;
            userCardsView.Text = ViewModel.UserCardsText;
            salesAndNews.Text = ViewModel.SalesAndNewsText;
            userCarsView.Text = ViewModel.UserCarsText;
            lanmerioPayView.Text = ViewModel.LanmerioPayText;
            navStores.Text = ViewModel.AboutStoresText;
            aboutDeliveryView.Text = ViewModel.AboutDeliveryText;
            aboutRefundView.Text = ViewModel.AboutRefundText;
            navFAQ.Text = ViewModel.HelpFAQText;
            navTutorials.Text = ViewModel.HelpTutorialsText;
            navCall.Text = ViewModel.FeedbackCallText;
            navWrite.Text = ViewModel.FeedbackWriteText;
            feedbackChatView.Text = ViewModel.FeedbackChatText;
            documentsSectionTextView.Text = ViewModel.DocumentsText;
            safeEntranceView.Text = ViewModel.SafeEntranceText;
            unauthorizedUserLabel.Text = ViewModel.UnauthorizedUserLabelText;
            authorizeButton.Text = ViewModel.AuthorizeButtonText;

            // Built with the current state and driven afterwards by the binding's SwitchState
            // call. The switch knows only Loading and Content, so any other state value has no
            // view mapped to it.
            var visibilitySwitch = new VisibilitySwitch<ProfileViewModel.VisualState>(ViewModel.State)
            {
                { ProfileViewModel.VisualState.Loading, loader },
                { ProfileViewModel.VisualState.Content, content },
            };

            // Down and Up are forwarded as separate calls, and every other action, such as Move or
            // Cancel, is ignored. A cancelled gesture therefore reports OnVersionDown with no
            // matching OnVersionUp. The second lambda removes the same delegate d when the wrapper
            // is disposed.
            versionTextView.Touch += new EBind.DisposableDelegate<EventHandler<View.TouchEventArgs>>(
                    (s, a) =>
                    {
                        // Action is compared for equality, so a Down with extra action bits set
                        // would not match.
                        if (a.Event.Action == MotionEventActions.Down)
                        {
                            ViewModel.OnVersionDown();
                        }

                        if (a.Event.Action == MotionEventActions.Up)
                        {
                            ViewModel.OnVersionUp();
                        }
                    },
                    d => versionTextView.Touch -= d)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            // In this binding, each `target == source` lambda pushes a view model value into a
            // view property. Each `{ view, "Click", handler }` entry connects a click to a
            // handler. The unread counter always shows the count's ToString, including "0", but
            // the badge is hidden when the count is 0. Only the chat cell uses ToVisibility
            // instead of BoolToVisible. The authorize button's click is the one handled in this
            // fragment, not in the view model.
            new EBind.EBinding
            {
                EBind.EqualityFlag.OnlyIfChanged,

                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => authorizedUserName.Text == ViewModel.UserName,
                () => authorizedHeader.Visibility == ViewModel.IsAuthorized.BoolToVisible(),
                () => navUserHeader.Visibility == (!ViewModel.IsAuthorized).BoolToVisible(),
                () => versionTextView.Text == ViewModel.AppVersion,
                () => muidTextView.Text == ViewModel.UserMuid,
                () => feedbackUnreadText.Text == ViewModel.UnreadMessageCount.ToString(),

                () => userCarsView.Visibility == ViewModel.IsCarsViewVisible.BoolToVisible(),
                () => socialStatusView.Visibility == ViewModel.IsSocialStatusViewVisible.BoolToVisible(),
                () => aboutDeliveryView.Visibility == ViewModel.IsPaymentAndDeliveryVisible.BoolToVisible(),
                () => aboutRefundView.Visibility == ViewModel.IsRefundAndExchangeVisible.BoolToVisible(),
                () => documentsSection.Visibility == ViewModel.IsDocumentsVisible.BoolToVisible(),
                () => lanmerioPayView.Visibility == ViewModel.IsLanmerioPayVisible.BoolToVisible(),
                () => feedbackUnreadView.Visibility == (ViewModel.UnreadMessageCount != 0).BoolToVisible(),
                () => userGiftCardsView.Visibility == ViewModel.IsGiftCardsVisible.BoolToVisible(),
                () => feedbackChatView.Visibility == ViewModel.IsChatEnabled.ToVisibility(),

                { navModify, "Click", ViewModel.OnModifyClick },
                { navUserOrders, "Click", ViewModel.OnUserOrdersClick },
                { navFavorites, "Click", ViewModel.OnUserFavoritesClick },
                { userGiftCardsView, "Click", ViewModel.NavigateToGiftCardsCommand.Trigger },
                { userCardsView, "Click", ViewModel.OnUserCardsClick },
                { salesAndNews, "Click", ViewModel.NavigateToSalesAndNewsCommand.Trigger },
                { userCarsView, "Click", ViewModel.OnUserCarsClick },
                { lanmerioPayView, "Click", ViewModel.OnLanmerioPayClick },
                { navStores, "Click", ViewModel.OnStoresClick },
                { aboutDeliveryView, "Click", ViewModel.OnNavigateToPaymentAndDelivery },
                { aboutRefundView, "Click", ViewModel.OnNavigateToExchangeAndRefund },
                { navVacancy, "Click", ViewModel.OnNavigateToVacancy },
                { documentsSectionTextView, "Click", ViewModel.OnNavigateToDocuments },
                { safeEntranceView, "Click", ViewModel.OnNavigateToSafeEntranceClick },
                { navFAQ, "Click", ViewModel.OnFAQClick },
                { navTutorials, "Click", ViewModel.OnTutorialsClick },
                { navCall, "Click", ViewModel.OnFeedbackCallClick },
                { navWrite, "Click", ViewModel.OnFeedbackWriteClick },
                { feedbackChatView, "Click", ViewModel.OnFeedbackChatClick },
                { socialStatusView, "Click", ViewModel.OnSocialStatusClick },
                { purchaseHistoryView, "Click", ViewModel.OnPurchaseHistoryClick },
                { authorizeButton, "Click", NavigateToAuthorization },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Feedback and chat use the base class's NavigateTo with true as the second argument,
        /// unlike the transaction-based handlers.
        /// </summary>
        private void NavigateToFeedback(DynamicFeedbackViewModel.Parameter parameter)
        {
            NavigateTo<DynamicFeedbackFragment, DynamicFeedbackViewModel.Parameter>(parameter, true);
        }

        private void NavigateToChat(Unit _)
        {
            NavigateTo<ChatFragment>(true);
        }

        /// <summary>
        /// Hiding this fragment keeps it and its view alive under the new one. Because
        /// AddToBackStack records the whole transaction, one Back press removes the added fragment
        /// and shows this one again. The back stack entry name is null.
        /// </summary>
        private void NavigateToSafeEntranceMenu(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<SafeEntranceFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Unlike most siblings, no requestCode is passed here. Gift cards and FAQ also omit it.
        /// </summary>
        private void NavigateToUserCars(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<UserCarsFragment>(this)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Uses the same hide, add and back stack sequence with requestCode 123, the value shared
        /// by every handler that passes one.
        /// </summary>
        private void NavigateToUserData(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<UserDataFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }
        
        private void NavigateToUserSubscriptions(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<SubscriptionsFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// The type is fully qualified even though its namespace is imported.
        /// </summary>
        private void NavigateToLanmerioPay(Unit obj)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<Lanmerio.Android.LanmerioPay.LanmerioPayFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        private void NavigateToUserCards(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<UserCardsFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        private void NavigateToUserOrders(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<OrdersFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        private void NavigateToUserFavorites(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<FavoritesFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Takes no parameter because the command's value is dropped in OnCreate.
        /// </summary>
        private void NavigateToGiftCards()
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<GiftCardsFragment>(this)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// true shows ConfirmedSocialStatusFragment, and false shows
        /// UnconfirmedSocialStatusFragment. The sheet is shown through the activity's
        /// SupportFragmentManager with a null tag, so the fragment must be attached, since Activity
        /// is null otherwise.
        /// </summary>
        private void NavigateToSocialStatus(bool isConfirmedStatus)
        {
            // Both branches assign the variable, so the null start value never reaches Show.
            BaseBottomSheetDialogFragment? socialStatusSheet = null;
            if (isConfirmedStatus)
            {
                socialStatusSheet = _fragmentFactory.Instantiate<ConfirmedSocialStatusFragment>();
            }
            else
            {
                socialStatusSheet = _fragmentFactory.Instantiate<UnconfirmedSocialStatusFragment>();
            }
            
            socialStatusSheet.Show(Activity.SupportFragmentManager, null);
        }

        private void NavigateToStores(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<StoresFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// The command's parameter is turned into a Bundle with ToNavBundle and passed as the
        /// target's arguments.
        /// </summary>
        private void NavigateToInfoPages(InfoPageIntermediateViewModel.Parameter parameter)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<InfoPageIntermediateFragment>(this, requestCode: 123, args: parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Same as NavigateToInfoPages, but opens a single InfoPageFragment with its own parameter
        /// type.
        /// </summary>
        private void NavigateToInfoPage(InfoPageViewModel.Parameter parameter)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<InfoPageFragment>(this, requestCode: 123, args: parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Passes arguments like the info page handlers but no requestCode.
        /// </summary>
        private void NavigateToFAQ(FAQViewModel.Parameter parameter)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<FAQFragment>(this, args: parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();
        }

        private void NavigateToTutorials(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<TutorialsIntermediateFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        private void NavigateToDevMenu(Unit unit)
        {
            ParentFragmentManager
                .BeginTransaction()
                .Hide(this)
                .Add<DevMenuFragment>(this, requestCode: 123)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Called directly from the authorize button binding, not through a view model command. The
        /// sheet is created by the activity's FragmentFactory from the Java class name of
        /// ToolbarContainerFragment. The `as` cast gives null when the created fragment is not a
        /// BottomSheetDialogFragment.
        /// </summary>
        private void NavigateToAuthorization()
        {
            var authBottomSheet = Activity.SupportFragmentManager.FragmentFactory
                .Instantiate(Activity.ClassLoader, Java.Lang.Class.FromType(typeof(Authorization.ToolbarContainerFragment)).Name)
                as Google.Android.Material.BottomSheet.BottomSheetDialogFragment;

            // The tag is the type's simple name, "ToolbarContainerFragment", so the sheet can
            // later be found by that tag in the activity's fragment manager.
            authBottomSheet.Show(Activity.SupportFragmentManager, nameof(Authorization.ToolbarContainerFragment));
        }
    }
}
