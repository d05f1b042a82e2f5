/*
 * Drives a full-screen bottom sheet from AddressViewModel. Static texts are set once; EBinding
 * keeps the page state, delivery check state, city, address, validation and receiving method in
 * step with the view model. Commands that open other sheets are subscribed in OnCreate and last
 * for the fragment's lifetime. Each opened sheet goes through ShowSheet so its view model exists
 * at once, and its commands are forwarded back to this view model. One stores adapter has its data
 * source swapped between pickup and car-pickup stores, or cleared for delivery.
 */
using System;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels.Abstract;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Android.Ecom.AddressStoreSelection
{
    /// <summary>
    /// Where the order goes: the city, the receive method (delivery to an address, pickup or car
    /// pickup in a store of the city), then save. The city list, the address suggestions and the
    /// "change the store?" question open over it.
    /// </summary>
    internal class AddressFragment : BaseBottomSheetDialogFragment<AddressViewModel>
    {
        /// <summary>
        /// Creates the sheets opened from this screen.
        /// </summary>
        private readonly FragmentFactory _fragmentFactory;

        /// <summary>
        /// A missing navigation parameter gives the view model a default Parameter.
        /// </summary>
        public AddressFragment(Func<AddressViewModel.Parameter, AddressViewModel> newViewModel, FragmentFactory fragmentFactory)
            : base(f => newViewModel(f.NavParam<AddressViewModel.Parameter>() ?? new AddressViewModel.Parameter()))
        {
            _fragmentFactory = fragmentFactory;
        }

        protected override bool FullScreen => true;

        public override int Theme => Resource.Style.FullScreenDialog;

        protected override int LayoutId => Resource.Layout.fragment_address;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These are subscribed with the fragment, not its view, as owner, so they survive a
            // view recreation and are made once per fragment.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), this);
            // Close and dismiss both end this sheet.
            ViewModel.DismissCommand.SafeSubscribe(_ => Dismiss(), this);
            ViewModel.OpenCitySelectorCommand.SafeSubscribe(OpenCitySelector, this);
            ViewModel.OpenAddressSuggestorCommand.SafeSubscribe(OpenAddressSuggestion, this);
            ViewModel.OpenPopupChangeCartItemsCommand.SafeSubscribe(OpenChangeCartItemsPopup, this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleTextView = view.RequireView<TextView>(Resource.Id.addressTitleTextView);
            var closeButton = view.RequireView<View>(Resource.Id.addressCloseButton);
            var contentLayout = view.RequireView<View>(Resource.Id.addressContentLayout);
            var loadingView = view.RequireView<View>(Resource.Id.addressLoadingView);
            var errorLayout = view.RequireView<View>(Resource.Id.addressErrorLayout);
            var errorTitle = view.RequireView<TextView>(Resource.Id.addressErrorTitleTextView);
            var errorMessage = view.RequireView<TextView>(Resource.Id.addressErrorMessageTextView);
            var retryButton = view.RequireView<Button>(Resource.Id.addressRetryButton);

            var cityTitle = view.RequireView<TextView>(Resource.Id.addressCityTitleTextView);
            var cityName = view.RequireView<TextView>(Resource.Id.addressCityTextView);
            var receivingTypeTitle = view.RequireView<TextView>(Resource.Id.addressReceivingTypeTitleTextView);
            var deliveryButton = view.RequireView<RadioButton>(Resource.Id.addressDeliveryRadioButton);
            var pickupButton = view.RequireView<RadioButton>(Resource.Id.addressPickupRadioButton);
            var carPickupButton = view.RequireView<RadioButton>(Resource.Id.addressCarPickupRadioButton);

            var deliveryLayout = view.RequireView<View>(Resource.Id.addressDeliveryLayout);
            var selectAddressText = view.RequireView<TextView>(Resource.Id.addressSelectAddressTextView);
            var addressInformer = view.RequireView<TextView>(Resource.Id.addressInformerTextView);
            var streetHouseTitle = view.RequireView<TextView>(Resource.Id.addressStreetHouseTitleTextView);
            var addressText = view.RequireView<TextView>(Resource.Id.addressTextView);
            var locateButton = view.RequireView<View>(Resource.Id.addressLocateButton);
            var addressValidation = view.RequireView<TextView>(Resource.Id.addressValidationTextView);
            var deliveryCheckProgress = view.RequireView<View>(Resource.Id.addressDeliveryCheckProgress);
            var noDeliveryText = view.RequireView<TextView>(Resource.Id.addressNoDeliveryTextView);
            var deliveryCheckError = view.RequireView<View>(Resource.Id.addressDeliveryCheckErrorLayout);
            var deliveryCheckRetry = view.RequireView<Button>(Resource.Id.addressDeliveryCheckRetryButton);

            var storesLayout = view.RequireView<View>(Resource.Id.addressStoresLayout);
            var storesTitle = view.RequireView<TextView>(Resource.Id.addressStoresTitleTextView);
            var noStoresText = view.RequireView<TextView>(Resource.Id.addressNoStoresTextView);
            var carPickupInfo = view.RequireView<TextView>(Resource.Id.addressCarPickupInfoTextView);
            var storesRecyclerView = view.RequireView<RecyclerView>(Resource.Id.addressStoresRecyclerView);
            var saveButton = view.RequireView<Button>(Resource.Id.addressSaveButton);

            titleTextView.Text = ViewModel.WhereToDeliverOrder;
            cityTitle.Text = ViewModel.CityOrRegionText;
            receivingTypeTitle.Text = ViewModel.SelectReceivingTypeText;
            deliveryButton.Text = ViewModel.DeliveryText;
            pickupButton.Text = ViewModel.PickupText;
            carPickupButton.Text = ViewModel.CarPickupText;
            addressInformer.Text = ViewModel.SelectAddressInformerText;
            streetHouseTitle.Text = ViewModel.StreetHouseText;
            noDeliveryText.Text = ViewModel.NoDeliveryMessage;
            carPickupInfo.Text = ViewModel.CarPickupInfoMessage;
            saveButton.Text = ViewModel.SaveButtonText;
            retryButton.Text = ViewModel.Retry;
            deliveryCheckRetry.Text = ViewModel.Retry;

            storesRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            // No DataSource is set here; ShowReceivingMethod sets it for the chosen method. A tap
            // passes the store to OnStoreSelected.
            var storesAdapter = new ObservableRecyclerAdapter<StoreItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.address_store_cell,
                BindViewHolderDelegate = BindStore,
                ClickCallback = (_, store, _) => ViewModel.OnStoreSelected(store)
            };
            storesRecyclerView.SetAdapter(storesAdapter);

            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, contentLayout },
                { VisualState.InProgress, loadingView },
                { VisualState.Error, errorLayout },
            };
            // Only the in-progress, no-delivery and error states have views of their own in this
            // switch.
            var deliveryCheckSwitch = new VisibilitySwitch.VisibilitySwitch<AddressViewModel.DeliveryCheckVisualState>(ViewModel.DeliveryCheckState)
            {
                { AddressViewModel.DeliveryCheckVisualState.InProgress, deliveryCheckProgress },
                { AddressViewModel.DeliveryCheckVisualState.NoDelivery, noDeliveryText },
                { AddressViewModel.DeliveryCheckVisualState.Error, deliveryCheckError },
            };

            // Bindings run until the view is destroyed, and the ShowReceivingMethod lambda reruns
            // when the receiving method changes. The delivery button sets ChosenDeliveryMethod, so
            // the view model decides which delivery method is meant, and both retry buttons call
            // OnRetryDeliveryCheck. Example for the no-stores message: car pickup with no
            // car-pickup stores shows it, while delivery hides it whatever the lists hold.
            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => deliveryCheckSwitch.State == ViewModel.DeliveryCheckState,
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                () => cityName.Text == ViewModel.SelectedCityName,
                () => deliveryButton.Visibility == ViewModel.DeliveryAvailable.ToVisibility(),
                () => pickupButton.Visibility == ViewModel.PickupAvailable.ToVisibility(),
                () => carPickupButton.Visibility == ViewModel.CarPickupAvailable.ToVisibility(),
                () => ShowReceivingMethod(ViewModel.ChosenReceivingMethod, deliveryButton, pickupButton, carPickupButton,
                    deliveryLayout, storesLayout, storesTitle, noStoresText, carPickupInfo, storesAdapter),
                // Decided again when the stores have loaded, not only when the method changes.
                () => noStoresText.Visibility == (!ViewModel.ChosenReceivingMethod.IsDelivery()
                    && (ViewModel.ChosenReceivingMethod == ReceivingMethod.CarPickup ? ViewModel.CarPickUpStores : ViewModel.PickUpStores).Count == 0).ToVisibility(),
                () => selectAddressText.Text == ViewModel.SelectAddressText,
                () => addressInformer.Visibility == ViewModel.SelectAddressInformerVisible.ToVisibility(),
                () => addressText.Text == ViewModel.Address,
                () => addressValidation.Text == ViewModel.AddressValidationText,
                () => addressValidation.Visibility == (!string.IsNullOrEmpty(ViewModel.AddressValidationText)).ToVisibility(),
                () => saveButton.Enabled == ViewModel.SaveEnabled,
                { closeButton, nameof(closeButton.Click), ViewModel.OnClose },
                { cityName, nameof(cityName.Click), ViewModel.OpenCityOrRegionSelector },
                { deliveryButton, nameof(deliveryButton.Click), () => ViewModel.ChosenReceivingMethod = ViewModel.ChosenDeliveryMethod },
                { pickupButton, nameof(pickupButton.Click), () => ViewModel.ChosenReceivingMethod = ReceivingMethod.Pickup },
                { carPickupButton, nameof(carPickupButton.Click), () => ViewModel.ChosenReceivingMethod = ReceivingMethod.CarPickup },
                { addressText, nameof(addressText.Click), ViewModel.OpenAddressSuggester },
                { locateButton, nameof(locateButton.Click), ViewModel.OnLocateRegionAndDeliveryAddressClicked },
                { deliveryCheckRetry, nameof(deliveryCheckRetry.Click), ViewModel.OnRetryDeliveryCheck },
                { retryButton, nameof(retryButton.Click), ViewModel.OnRetryDeliveryCheck },
                { saveButton, nameof(saveButton.Click), ViewModel.OnSaveClick },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Delivery shows the address block; pickup and car pickup show their store list (or the
        /// message that the region has no such store).
        /// </summary>
        private void ShowReceivingMethod(ReceivingMethod method, RadioButton delivery, RadioButton pickup, RadioButton carPickup,
            View deliveryLayout, View storesLayout, TextView storesTitle, TextView noStoresText, TextView carPickupInfo,
            ObservableRecyclerAdapter<StoreItemViewModel, CachingViewHolder> storesAdapter)
        {
            // IsDelivery counts every delivery method, so whatever ChosenDeliveryMethod holds
            // selects the address block.
            var isDelivery = method.IsDelivery();
            // The checks are set from the method, so the radios follow the view model even when it
            // changes the method itself.
            delivery.Checked = isDelivery;
            pickup.Checked = method == ReceivingMethod.Pickup;
            carPickup.Checked = method == ReceivingMethod.CarPickup;
            deliveryLayout.Visibility = isDelivery.ToVisibility();
            storesLayout.Visibility = (!isDelivery).ToVisibility();
            carPickupInfo.Visibility = (method == ReceivingMethod.CarPickup).ToVisibility();

            // Any method other than car pickup uses PickUpStores and the pickup texts.
            var stores = method == ReceivingMethod.CarPickup ? ViewModel.CarPickUpStores : ViewModel.PickUpStores;
            storesTitle.Text = method == ReceivingMethod.CarPickup ? ViewModel.CarPickupTitle : ViewModel.PickupTitle;
            noStoresText.Text = method == ReceivingMethod.CarPickup ? ViewModel.NoCarPickupStoresMessage : ViewModel.NoPickupStoresMessage;
            // Delivery clears the data source, so the hidden list holds no stores from an earlier
            // choice.
            storesAdapter.DataSource = isDelivery ? null : stores;
        }

        /// <summary>
        /// Name, address and hours are set once per bind. Only the selection is bound, so it
        /// follows the view model while the row is shown.
        /// </summary>
        private static void BindStore(CachingViewHolder viewHolder, StoreItemViewModel item, int position, CompositeDisposable disposable)
        {
            var name = viewHolder.FindCachedView<TextView>(Resource.Id.storeNameTextView)!;
            var address = viewHolder.FindCachedView<TextView>(Resource.Id.storeAddressTextView)!;
            var workingHours = viewHolder.FindCachedView<TextView>(Resource.Id.storeWorkingHoursTextView)!;
            var selected = viewHolder.FindCachedView<RadioButton>(Resource.Id.storeSelectedRadioButton)!;

            name.Text = item.Store.Name;
            address.Text = item.Store.Address;
            workingHours.Text = item.Store.WorkingHours;
            new EBinding
            {
                () => selected.Checked == item.Selected,
            }.AddTo(disposable);
        }

        /// <summary>
        /// Shows a sheet over this one and runs its transaction now, so its view model is there for
        /// the caller to listen to.
        /// </summary>
        private TFragment ShowSheet<TFragment>(object parameter) where TFragment : DialogFragment
        {
            var sheet = _fragmentFactory.Instantiate<TFragment>();
            // The arguments are set before Show so the sheet finds its parameter when it is
            // created.
            sheet.Arguments = parameter.ToNavBundle();
            sheet.Show(ChildFragmentManager, null);
            // Show only schedules the transaction; running it here creates the sheet before its
            // ViewModel is read.
            ChildFragmentManager.ExecutePendingTransactions();
            return sheet;
        }

        private void OpenCitySelector(CitySelectorViewModel.Parameter parameter)
        {
            var sheet = ShowSheet<CitySelectionBottomSheet>(parameter);
            // Saving passes the chosen position back but leaves the sheet open; only the sheet's
            // close command dismisses it. Both subscriptions end with the sheet.
            sheet.ViewModel.SaveCommand.SafeSubscribe(position => ViewModel.SetSelectedCityPosition(position), sheet);
            sheet.ViewModel.CloseCommand.SafeSubscribe(_ => sheet.Dismiss(), sheet);
        }

        private void OpenAddressSuggestion(AddressSuggestionViewModel.Parameter parameter)
        {
            var sheet = ShowSheet<AddressSuggestionFragment>(parameter);
            // Only the selection is forwarded; the address sheet handles its own closing.
            sheet.ViewModel.AddressSelectedCommand.SafeSubscribe(ViewModel.OnAddressSuggestionSelected, sheet);
        }

        /// <summary>
        /// Once the store is changed, this screen has done its part.
        /// </summary>
        private void OpenChangeCartItemsPopup(ChangeCartItemsPopupViewModel.Parameter parameter)
        {
            var popup = ShowSheet<ChangeCartItemsPopupFragment>(parameter);
            // The subscription ends with the popup; when the change is done, this sheet closes as
            // well.
            popup.ViewModel.ChangedCommand.SafeSubscribe(_ => Dismiss(), popup);
        }
    }
}
