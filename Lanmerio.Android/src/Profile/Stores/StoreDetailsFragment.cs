/*
 * Shows one shop's details screen. OnViewCreated looks up every view, sets the fixed labels once,
 * fills a horizontal services row with the same row binder the all-services sheet uses, and binds
 * the changing texts, section visibility and the content, loading and error states in one
 * direction from the view model. Button clicks go to the view model, which answers through
 * commands that open a maps app, the services sheet or the public transport sheet. All bindings
 * and subscriptions end with the view's lifecycle.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.Stores;
using EBind;

namespace Lanmerio.Android.Profile.Stores
{
    /// <summary>
    /// A shop's details: format, distance, address, hours, services, description and contacts. The
    /// route opens a maps app, the services and the public transport open over this screen.
    /// </summary>
    internal class StoreDetailsFragment : BaseToolbarFragment<StoreDetailsViewModel>
    {
        public StoreDetailsFragment(Func<StoreDetailsViewModel.Parameter, StoreDetailsViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<StoreDetailsViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_store_details;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var contentView = view.RequireView(Resource.Id.screen_content);
            var loadingView = view.RequireView(Resource.Id.loadingView);
            var errorView = view.RequireView(Resource.Id.errorView);
            var errorMessage = view.RequireView<TextView>(Resource.Id.error_message);
            var errorHint = view.RequireView<TextView>(Resource.Id.error_hint);
            var retryButton = view.RequireView<Button>(Resource.Id.retry_button);

            var storeTypeText = view.RequireView<TextView>(Resource.Id.storeTypeTextView);
            var distanceText = view.RequireView<TextView>(Resource.Id.distanceTextView);
            var addressLabel = view.RequireView<TextView>(Resource.Id.addressLabel);
            var addressText = view.RequireView<TextView>(Resource.Id.addressTextView);
            var buildRouteButton = view.RequireView<Button>(Resource.Id.buildRouteButton);
            var publicTransportButton = view.RequireView<Button>(Resource.Id.publicTransportButton);
            var scheduleLayout = view.RequireView(Resource.Id.scheduleLayout);
            var scheduleLabel = view.RequireView<TextView>(Resource.Id.scheduleLabel);
            var scheduleText = view.RequireView<TextView>(Resource.Id.scheduleTextView);
            var servicesLabel = view.RequireView<TextView>(Resource.Id.servicesLabel);
            var allServicesButton = view.RequireView<Button>(Resource.Id.allServicesButton);
            var servicesView = view.RequireView<RecyclerView>(Resource.Id.servicesRecyclerView);
            var descriptionLabel = view.RequireView<TextView>(Resource.Id.descriptionLabel);
            var descriptionText = view.RequireView<TextView>(Resource.Id.descriptionTextView);
            var contactsLabel = view.RequireView<TextView>(Resource.Id.contactsLabel);
            var callButton = view.RequireView<Button>(Resource.Id.callButton);

            // These labels come from the view model but are set once rather than bound, so a later
            // change to these properties would not reach the screen.
            addressLabel.Text = ViewModel.AddressLabel;
            buildRouteButton.Text = ViewModel.BuildRouteLabel;
            publicTransportButton.Text = ViewModel.PublicTransportLabel;
            scheduleLabel.Text = ViewModel.ScheduleLabel;
            allServicesButton.Text = ViewModel.AllServicesLabel;
            descriptionLabel.Text = ViewModel.DescriptionLabel;
            contactsLabel.Text = ViewModel.ContactsLabel;
            callButton.Text = ViewModel.CallLabel;
            retryButton.Text = ViewModel.ErrorButtonText;

            servicesView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            // Rows use StoreDetailsServicesFragment.BindService, so both lists draw a service the
            // same way; the data source is the view model's Services collection itself, whereas
            // the sheet works on a copy.
            servicesView.SetAdapter(new ObservableRecyclerAdapter<StoreDetailsServicesItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_store_service,
                DataSource = ViewModel.Services,
                BindViewHolderDelegate = (holder, service, position, disposable) =>
                    StoreDetailsServicesFragment.BindService(holder, service)
            });

            // Maps each visual state to the view shown in it. The switch starts from the current
            // State, and the SwitchState binding below moves it whenever State changes.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<StoreDetailsViewModel.VisualState>(ViewModel.State)
            {
                { StoreDetailsViewModel.VisualState.Default, contentView },
                { StoreDetailsViewModel.VisualState.InProgress, loadingView },
                { StoreDetailsViewModel.VisualState.Error, errorView }
            };

            new EBinding
            {
                // Every expression below runs from the view model to the views only; the click
                // entries tie view events to view model actions.
                EqualityFlag.SINGLE_DIRECTION,
                () => ShowTitle(ViewModel.NameText),
                () => storeTypeText.Text == ViewModel.StoreTypeText,
                () => distanceText.Text == ViewModel.DistanceText,
                () => addressText.Text == ViewModel.AddressText,
                () => scheduleText.Text == ViewModel.ScheduleText,
                () => scheduleLayout.SetVisibility(ViewModel.IsScheduleExist),
                () => publicTransportButton.SetVisibility(ViewModel.IsPublicTransportExist),
                () => servicesLabel.Text == ViewModel.ServicesLabel,
                () => descriptionText.Text == ViewModel.DescriptionText,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                () => errorHint.Text == ViewModel.ErrorHint,
                () => visibilitySwitch.SwitchState(ViewModel.State),
                { buildRouteButton, nameof(View.Click), ViewModel.BuildRoute },
                { publicTransportButton, nameof(View.Click), ViewModel.NavigateToPublicTransport },
                { allServicesButton, nameof(View.Click), ViewModel.OpenPopupServices },
                { callButton, nameof(View.Click), ViewModel.MakeCall },
                { retryButton, nameof(View.Click), () => ViewModel.LoadStore().SafeFireAndForget() }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The view model sends the route location, and RouteLauncher opens it with the
            // screen's context, passing ExternalAppChooseText along.
            ViewModel.BuildRouteCommand.SafeSubscribe(
                location => RouteLauncher.Open(RequireContext(), location, ViewModel.ExternalAppChooseText), ViewLifecycleOwner);
            // Both sheets open over this screen with the parameter the view model sends, which
            // each sheet reads back as its navigation parameter.
            ViewModel.OpenPopupServicesCommand.SafeSubscribe(
                p => Show<StoreDetailsServicesFragment, StoreDetailsServicesViewModel.Parameter>(p), ViewLifecycleOwner);
            ViewModel.NavigateToPublicTransportCommand.SafeSubscribe(
                p => Show<PublicTransportFragment, PublicTransportViewModel.Parameter>(p), ViewLifecycleOwner);
        }

        /// <summary>
        /// Called only by the title binding.
        /// </summary>
        private void ShowTitle(string name) => ToolbarTitle = name;
    }
}
