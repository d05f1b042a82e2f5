/*
 * Connects the checkout views to CheckoutViewModel. OnCreate subscribes the navigation commands
 * and the Back callback once per fragment instance. OnViewCreated runs for each new view: it looks
 * up the views, copies fixed texts, attaches adapters and the phone mask, then binds everything in
 * one EBinding block that is disposed with the view. Values go from view-model properties into
 * texts, visibility and button states, and taps and typed text go back into view-model properties
 * and methods. Sheets and dialogs opened from here report back through OnResult or awaited
 * results, and the fragment hands their value to the view model.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using EBind;
using Google.Android.Material.TextField;
using InputMask;
using Lanmerio.Android.Base;
using Lanmerio.Android.Drive;
using Lanmerio.Android.Ecom.ErrorProducts;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Controls.Accordion;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.Cart.ViewModels.Replacements;
using Lanmerio.Common.Ecom.ErrorProducts;
using Lanmerio.Common.InfoPages;
using static Lanmerio.Android.Base.Converter;

namespace Lanmerio.Android.Ecom.Cart
{
    /// <summary>
    /// Checkout: the address details or the car, the date and time, the recipient and the e-mail
    /// for the receipt, the payment method, points and promo code, the products and the totals the
    /// server computed; "pay" makes the order, then the payment page or the success screen follow.
    /// </summary>
    internal sealed partial class CheckoutFragment
    {
        /// <summary>
        /// Tags the delivery date-and-time dialog, so OnResult acts only on results that carry this
        /// same code.
        /// </summary>
        private const int DeliveryDialogRequestCode = 1;

        /// <summary>
        /// Creates the sheets opened from this screen: the error-products sheet and the car
        /// selection sheet, and it is passed to the add-car popup.
        /// </summary>
        private readonly FragmentFactory _fragmentFactory;

        /// <summary>
        /// Made in OnCreate and switched in OnHiddenChanged; while enabled, Back goes to
        /// ViewModel.OnBackPressed.
        /// </summary>
        private AndroidX.Activity.OnBackPressedCallback _backPressCallback = null!;
        /// <summary>
        /// These view fields are filled in OnViewCreated and point at the views of the current view
        /// only; the null! initialisers only quiet nullable warnings, so reading a field before
        /// OnViewCreated finds null.
        /// </summary>
        private NestedScrollView _scrollView = null!;
        private RecyclerView _paymentsRecycleView = null!;
        private RecyclerView _replacementsRecycleView = null!;
        private RecyclerView _productsRecyclerView = null!;
        private RecyclerView _reservedProductsRecyclerView = null!;
        private ObservableRecyclerAdapter<PaymentMethodItemViewModel, CachingViewHolder> _paymentsAdapter = null!;
        private ObservableRecyclerAdapter<ReplacementItemViewModel, CachingViewHolder> _replacementsAdapter = null!;
        private ObservableRecyclerAdapter<CartItemViewModel, CachingViewHolder> _productsAdapter = null!;
        private ObservableRecyclerAdapter<CartItemViewModel, CachingViewHolder> _reservedProductsAdapter = null!;
        private TextView _paymentsTitle = null!;
        private TextView _paymentsErrorText = null!;
        private CheckBox _hasDeliveryToDoorCheckBox = null!;
        private TextInputLayout _porchInputLayout = null!;
        private TextInputLayout _floorInputLayout = null!;
        private TextInputLayout _flatInputLayout = null!;
        private TextInputLayout _intercomeInputLayout = null!;
        private TextView _deliveryTimeTitle = null!;
        private TextInputLayout _deliveryDateTimeInputLayout = null!;
        private TextInputEditText _deliveryDateTimeInput = null!;
        private TextView _driveTitle = null!;
        private View _driveNumberLayout = null!;
        private View _driveAddCarLayout = null!;
        private SwitchCompat _customRecipientToggle = null!;
        private TextInputLayout _customNameLayout = null!;
        private TextInputEditText _nameInput = null!;
        private TextInputLayout _customPhoneLayout = null!;
        private TextInputEditText _customPhoneInput = null!;
        private TextInputEditText _phoneInput = null!;
        private TextInputLayout _emailLayout = null!;
        private TextInputEditText _emailInput = null!;

        /// <summary>
        /// The base receives a factory rather than a view model: it builds CheckoutViewModel from
        /// the CheckoutViewModel.Parameter found in the fragment's navigation arguments, so the
        /// fragment has to be opened with that parameter.
        /// </summary>
        public CheckoutFragment(Func<CheckoutViewModel.Parameter, CheckoutViewModel> newViewModel, FragmentFactory fragmentFactory)
            : base(f => newViewModel(f.RequireNavParam<CheckoutViewModel.Parameter>()))
        {
            _fragmentFactory = fragmentFactory;
        }

        /// <summary>
        /// The view ids looked up in OnViewCreated are expected in this layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.fragment_checkout;

        protected override bool NeedToAdjustScreenToKeyboardMoves => true;

        /// <summary>
        /// The date and time chosen in DeliveryDateTimeDialog.
        /// </summary>
        public void OnResult(int requestCode, SelectedDateTime value)
        {
            // Both checks must pass: a result with another request code, or with no value, is
            // ignored, so only a real choice from the delivery dialog reaches the view model.
            if (requestCode == DeliveryDialogRequestCode && value != null)
            {
                ViewModel.OnDateTimeSelected(value);
            }
        }

        /// <summary>
        /// Runs once per fragment instance, before any view exists, so it sets up only things that
        /// do not touch views.
        /// </summary>
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Registered with the fragment as lifecycle owner, so the callback is tied to the
            // fragment's life; it is kept in a field so OnHiddenChanged can switch it on and off.
            _backPressCallback = RequireActivity().OnBackPressedDispatcher.AddCallback(this, ViewModel.OnBackPressed);

            // Commands are tied to the fragment, not the view, so they are subscribed once and not
            // again each time the view is recreated; the one subscription that touches a view,
            // promo code focus, is made in OnViewCreated instead.
            ViewModel.SelectDeliveryCommand.SafeSubscribe(ShowDeliveryDateTime, this);
            // Placing an order ends in one of two ways: GoToPaymentCommand leads to the acquiring
            // payment page, SuccessfulPaymentCommand to the success screen.
            ViewModel.GoToPaymentCommand.SafeSubscribe(OnOpenAcquiringPayment, this);
            ViewModel.SuccessfulPaymentCommand.SafeSubscribe(ShowSuccessfulPayment, this);
            ViewModel.OpenInfoPageCommand.SafeSubscribe(OpenInfoPage, this);
            ViewModel.PopToRootCommand.SafeSubscribe(OnPopToRootHandler, this);
            ViewModel.PopBackCommand.SafeSubscribe(OnNavigateBackHandler, this);
            // The command's argument is discarded; a commit error only makes the fragment refresh
            // the error states of its inputs.
            ViewModel.CommitErrorCommand.SafeSubscribe(_ => UpdateErrorStates(), this);
            ViewModel.OpenAddCarCommand.SafeSubscribe(OnOpenDrive, this);
            ViewModel.OpenSelectCarCommand.SafeSubscribe(OnSelectCar, this);
            ViewModel.OpenPointsInformerCommand.SafeSubscribe(OpenPointsPaymentInformer, this);
            ViewModel.OpenErrorProductsPopup.SafeSubscribe(OnOpenErrorProductsScreen, this);
            // Opens DeliveryWeightFragment with the command's parameter through the generic Show
            // helper.
            ViewModel.OpenDeliveryInfoCommand
                .SafeSubscribe(p => Show<DeliveryWeightFragment, Lanmerio.Common.Ecom.Cart.ViewModels.DeliveryWeightViewModel.Parameter>(p), this);
        }

        /// <summary>
        /// The screens opened after an order hide checkout in its tab; Back then belongs to the
        /// screen shown, in whichever tab, not to checkout.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            // Enabled is the inverse of hidden: true while checkout is shown, false while it is
            // hidden. The callback stays registered and is only switched.
            _backPressCallback.Enabled = !hidden;
        }

        /// <summary>
        /// Runs for each new view. It looks up the views, sets fixed texts, attaches adapters, the
        /// phone mask and the bindings, then adds the handlers the bindings do not cover.
        /// Everything tied to the view is disposed with ViewLifecycleOwner.
        /// </summary>
        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Each RequireView finds one view by its id. Views needed after this method returns
            // are stored in fields; the rest are locals captured by the bindings and handlers
            // below.
            _scrollView = view.RequireView<NestedScrollView>(Resource.Id.checkoutScrollView);
            _paymentsRecycleView = view.RequireView<RecyclerView>(Resource.Id.checkoutPaymentsRecyclerView);
            _replacementsRecycleView = view.RequireView<RecyclerView>(Resource.Id.checkoutReplacementsRecyclerView);
            _productsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.checkoutProductsRecyclerView);
            _reservedProductsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.checkoutReservedProductsRecyclerView);
            _paymentsTitle = view.RequireView<TextView>(Resource.Id.checkoutPaymentsTitle);
            _paymentsErrorText = view.RequireView<TextView>(Resource.Id.checkoutPaymentsErrorText);
            _hasDeliveryToDoorCheckBox = view.RequireView<CheckBox>(Resource.Id.checkoutDeliveryToDoorCheckBox);
            _porchInputLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutPorchInputLayout);
            _floorInputLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutFloorInputLayout);
            _flatInputLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutFlatInputLayout);
            _intercomeInputLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutIntercomInputLayout);
            _deliveryTimeTitle = view.RequireView<TextView>(Resource.Id.checkoutDeliveryTimeTitle);
            _deliveryDateTimeInputLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutDeliveryDateTimeInputLayout);
            _deliveryDateTimeInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutDeliveryDateTimeInput);
            _driveTitle = view.RequireView<TextView>(Resource.Id.checkoutDriveTitle);
            _driveNumberLayout = view.RequireView<View>(Resource.Id.checkoutDriveNumberLayout);
            _driveAddCarLayout = view.RequireView<View>(Resource.Id.checkoutDriveAddCarLayout);
            _customRecipientToggle = view.RequireView<SwitchCompat>(Resource.Id.checkoutCustomRecipientToggle);
            _customNameLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutCustomNameLayout);
            _nameInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutCustomNameInput);
            _customPhoneLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutCustomPhoneLayout);
            _customPhoneInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutCustomPhoneInput);
            // _phoneInput refers to the same view as _customPhoneInput, not to a separate input.
            _phoneInput = _customPhoneInput;
            _emailLayout = view.RequireView<TextInputLayout>(Resource.Id.checkoutEmailLayout);
            _emailInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutEmailInput);

            // Content, loading and error views take part only in the visibility switch below.
            var contentLayout = view.RequireView<View>(Resource.Id.checkoutContentLayout);
            var loadingView = view.RequireView<View>(Resource.Id.checkoutLoadingView);
            var errorLayout = view.RequireView<View>(Resource.Id.checkoutErrorLayout);
            var errorTitle = view.RequireView<TextView>(Resource.Id.checkoutErrorTitle);
            var errorMessage = view.RequireView<TextView>(Resource.Id.checkoutErrorMessage);
            var retryButton = view.RequireView<Button>(Resource.Id.checkoutRetryButton);
            var titleTextView = view.RequireView<TextView>(Resource.Id.checkoutTitle);
            var backButton = view.RequireView<View>(Resource.Id.checkoutBackButton);

            var deliveryHeader = view.RequireView<TextView>(Resource.Id.checkoutDeliveryHeader);
            var deliveryInfoTitle = view.RequireView<TextView>(Resource.Id.checkoutDeliveryInfoTitle);
            var deliveryInfoText = view.RequireView<TextView>(Resource.Id.checkoutDeliveryInfoText);
            var deliveryInfoIcon = view.RequireView<View>(Resource.Id.checkoutDeliveryInfoIcon);
            var streetInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutStreetInput);
            var porchInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutPorchInput);
            var floorInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutFloorInput);
            var flatInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutFlatInput);
            var intercomInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutIntercomInput);
            var commentInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutCommentInput);
            var nearestTimeslotWarning = view.RequireView<TextView>(Resource.Id.checkoutNearestTimeslotWarning);

            var driveCarNumber = view.RequireView<TextView>(Resource.Id.checkoutDriveCarNumber);
            var driveCarDescription = view.RequireView<TextView>(Resource.Id.checkoutDriveCarDescription);
            var driveAddCarText = view.RequireView<TextView>(Resource.Id.checkoutDriveAddCarText);

            var receiverHeader = view.RequireView<TextView>(Resource.Id.checkoutReceiverHeader);
            var recipientName = view.RequireView<TextView>(Resource.Id.checkoutRecipientName);
            var recipientPhone = view.RequireView<TextView>(Resource.Id.checkoutRecipientPhone);
            var customRecipientLayout = view.RequireView<View>(Resource.Id.checkoutCustomRecipientLayout);
            var saveNewEmailCheckBox = view.RequireView<CheckBox>(Resource.Id.checkoutSaveNewEmailCheckBox);
            var emailBillInfo = view.RequireView<TextView>(Resource.Id.checkoutEmailBillInfo);

            var replacementsLayout = view.RequireView<View>(Resource.Id.checkoutReplacementsLayout);
            var replacementsHeader = view.RequireView<TextView>(Resource.Id.checkoutReplacementsHeader);

            var promocodeLayout = view.RequireView<View>(Resource.Id.checkoutPromocodeLayout);
            var promocodeAddButton = view.RequireView<TextView>(Resource.Id.checkoutPromocodeAddButton);
            var promocodeInputLayout = view.RequireView<View>(Resource.Id.checkoutPromocodeInputLayout);
            var promocodeInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutPromocodeInput);
            var promocodeOkButton = view.RequireView<Button>(Resource.Id.checkoutPromocodeOkButton);
            var promocodeRemoveButton = view.RequireView<View>(Resource.Id.checkoutPromocodeRemoveButton);
            var promocodeInfo = view.RequireView<TextView>(Resource.Id.checkoutPromocodeInfo);
            var promocodeError = view.RequireView<TextView>(Resource.Id.checkoutPromocodeError);
            var promocodeCancelButton = view.RequireView<View>(Resource.Id.checkoutPromocodeCancelButton);

            var pointsLayout = view.RequireView<View>(Resource.Id.checkoutPointsLayout);
            var pointsAddButton = view.RequireView<TextView>(Resource.Id.checkoutPointsAddButton);
            var pointsInputLayout = view.RequireView<View>(Resource.Id.checkoutPointsInputLayout);
            var pointsInput = view.RequireView<TextInputEditText>(Resource.Id.checkoutPointsInput);
            var pointsAvailable = view.RequireView<TextView>(Resource.Id.checkoutPointsAvailable);
            var pointsRemoveButton = view.RequireView<View>(Resource.Id.checkoutPointsRemoveButton);
            var pointsInfoButton = view.RequireView<View>(Resource.Id.checkoutPointsInfoButton);
            var loyaltyInformer = view.RequireView<TextView>(Resource.Id.checkoutLoyaltyInformer);

            var productsTitle = view.RequireView<TextView>(Resource.Id.checkoutProductsTitle);
            var reservedProductsTitle = view.RequireView<TextView>(Resource.Id.checkoutReservedProductsTitle);
            var adultWarning = view.RequireView<View>(Resource.Id.checkoutAdultWarning);
            var discountsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.checkoutDiscountsRecyclerView);
            var expandButton = view.RequireView<ImageView>(Resource.Id.checkoutExpandButton);
            var totalItemsPriceText = view.RequireView<TextView>(Resource.Id.checkoutTotalItemsPriceText);
            var totalItemsPrice = view.RequireView<TextView>(Resource.Id.checkoutTotalItemsPrice);
            var discountLayout = view.RequireView<View>(Resource.Id.checkoutDiscountLayout);
            var discountTitle = view.RequireView<TextView>(Resource.Id.checkoutDiscountTitle);
            var discount = view.RequireView<TextView>(Resource.Id.checkoutDiscount);
            var promocodeDiscountLayout = view.RequireView<View>(Resource.Id.checkoutPromocodeDiscountLayout);
            var promocodeDiscountTitle = view.RequireView<TextView>(Resource.Id.checkoutPromocodeDiscountTitle);
            var promocodeDiscount = view.RequireView<TextView>(Resource.Id.checkoutPromocodeDiscount);
            var deliveryPrice = view.RequireView<TextView>(Resource.Id.checkoutDeliveryPrice);
            var oldDeliveryPrice = view.RequireView<TextView>(Resource.Id.checkoutOldDeliveryPrice);
            var totalPriceText = view.RequireView<TextView>(Resource.Id.checkoutTotalPriceText);
            var totalPrice = view.RequireView<TextView>(Resource.Id.checkoutTotalPrice);
            var paymentButton = view.RequireView<Button>(Resource.Id.checkoutPaymentButton);

            // Fixed texts and hints are copied by plain assignment each time the view is created.
            // A later change to these view-model properties is not shown until the view is created
            // again.
            deliveryHeader.Text = ViewModel.DeliveryHeaderText;
            _porchInputLayout.Hint = ViewModel.PorchPlaceholder;
            _floorInputLayout.Hint = ViewModel.FloorPlaceholder;
            _flatInputLayout.Hint = ViewModel.FlatPlaceholder;
            _intercomeInputLayout.Hint = ViewModel.IntercomPlaceholder;
            commentInput.Hint = ViewModel.CommentPlaceholder;
            _deliveryTimeTitle.Text = ViewModel.DateHeaderText;
            _deliveryDateTimeInputLayout.Hint = ViewModel.DatePlaceholder;
            _hasDeliveryToDoorCheckBox.Text = ViewModel.DeliveryToDoorText;
            _driveTitle.Text = ViewModel.DriveHeaderText;
            driveAddCarText.Text = ViewModel.DriveCarAddText;
            receiverHeader.Text = ViewModel.ReceiverHeaderText;
            _customRecipientToggle.Text = ViewModel.CustomReceiverText;
            _customNameLayout.Hint = ViewModel.CustomNamePlaceholder;
            _customPhoneLayout.Hint = ViewModel.CustomPhonePlaceholder;
            _emailLayout.Hint = ViewModel.EmailPlaceholder;
            emailBillInfo.Text = ViewModel.EmailBillInfoText;
            saveNewEmailCheckBox.Text = ViewModel.SaveNewEmailText;
            _paymentsTitle.Text = ViewModel.PaymentHeaderText;
            replacementsHeader.Text = ReplacementsViewModel.Header;
            promocodeAddButton.Text = ViewModel.PromocodeTitle;
            promocodeInput.Hint = ViewModel.PromocodeEditTextHint;
            promocodeOkButton.Text = ViewModel.PromocodeButtonOk;
            pointsAddButton.Text = ViewModel.BonusesTitle;
            productsTitle.Text = ViewModel.ProductsTitle;
            reservedProductsTitle.Text = ViewModel.ReservedProductsTitle;
            discountTitle.Text = ViewModel.TotalDiscountTitle;
            promocodeDiscountTitle.Text = ViewModel.PromocodeDiscountTitle;
            loyaltyInformer.AddLinkedText(ViewModel.LoyaltyInformerText);

            // The discount list is wired here with its own adapter, which is not kept in a field.
            // It reads ViewModel.DiscountItems and fills each checkout_discount_cell through
            // OnBindItem.
            SetupRecyclerViews();
            discountsRecyclerView.SetAdapter(new ObservableRecyclerAdapter<DiscountItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.checkout_discount_cell,
                DataSource = ViewModel.DiscountItems,
                BindViewHolderDelegate = OnBindItem
            });

            // The mask formats the custom phone input with ViewModel.PhoneMask and reports each
            // change through ValueListener to OnPhoneChanged. The binding block below covers only
            // the error state of this input, not its text.
            MaskedTextChangedListener.Companion.InstallOn(_customPhoneInput, ViewModel.PhoneMask, new ValueListener(OnPhoneChanged));

            // Each entry lists the views shown in that state. InProgress keeps the form and adds
            // the loading view, Error shows only the error layout, and Default shows only the
            // form. ViewModel.State also gives the starting state.
            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<CheckoutViewModel.VisualState>(ViewModel.State)
            {
                { CheckoutViewModel.VisualState.Default, contentLayout },
                { CheckoutViewModel.VisualState.InProgress, contentLayout, loadingView },
                { CheckoutViewModel.VisualState.Error, errorLayout },
            };

            // All bindings and click routes of the view live in this one block, which is disposed
            // with the view lifecycle, so a recreated view is bound afresh. Lines that call a
            // method (SwitchState, SetDeliveryToDoorVisible, ResetErrorStateIfNeccessary,
            // SetButtonStyle, SetImageResource) get the view-model values in their arguments.
            // Promo code and points follow their accordion state: Gone hides the block, Inactive
            // shows the add button, Active shows the input. Points also need BonusesEnabled. The
            // checkbox and toggle react to Click, which only a tap raises, and pass on their new
            // Checked state.
            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => titleTextView.Text == ViewModel.Title,
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                () => retryButton.Text == ViewModel.ErrorButtonTitle,

                () => SwitchState(ViewModel.ReceivingMethod, ViewModel.CarAvailable),
                () => deliveryInfoTitle.Text == ViewModel.DeliveryInfoTitle,
                () => deliveryInfoTitle.Visibility == BoolToVisible(ViewModel.IsDeliveryInfoTitleVisible),
                () => deliveryInfoText.Text == ViewModel.DeliveryInfoText,
                () => deliveryInfoIcon.Visibility == BoolToVisible(ViewModel.IsDeliveryInfoIconVisible),
                () => streetInput.Text == ViewModel.Street,
                () => ViewModel.Porch == porchInput.Text,
                () => ViewModel.Floor == floorInput.Text,
                () => ViewModel.Flat == flatInput.Text,
                () => ViewModel.Intercom == intercomInput.Text,
                () => ViewModel.Comment == commentInput.Text,
                () => SetDeliveryToDoorVisible(ViewModel.HasDeliveryToDoor),
                () => _hasDeliveryToDoorCheckBox.Checked == ViewModel.DeliveryToDoor,
                () => _deliveryDateTimeInput.Text == ViewModel.SelectedDeliveryDate,
                () => ResetErrorStateIfNeccessary(_deliveryDateTimeInputLayout, _deliveryDateTimeInput, ViewModel.DeliveryError),
                () => nearestTimeslotWarning.Text == ViewModel.NearestTimeslotWarningText,
                () => nearestTimeslotWarning.Visibility == BoolToVisible(ViewModel.IsNearestTimeslotWarningVisible),

                () => driveCarNumber.Text == ViewModel.DriveCarNumber,
                () => driveCarDescription.Text == ViewModel.DriveCarDescription,

                () => recipientName.Text == ViewModel.Name,
                () => recipientPhone.Text == ViewModel.Phone,
                () => _customRecipientToggle.Checked == ViewModel.CustomRecipient,
                () => customRecipientLayout.Visibility == BoolToVisible(ViewModel.CustomRecipient),
                () => ViewModel.CustomName == _nameInput.Text,
                () => ResetErrorStateIfNeccessary(_customNameLayout, _nameInput, ViewModel.CustomNameError),
                () => ResetErrorStateIfNeccessary(_customPhoneLayout, _customPhoneInput, ViewModel.CustomPhoneError),
                () => ViewModel.Email == _emailInput.Text,
                () => ResetErrorStateIfNeccessary(_emailLayout, _emailInput, ViewModel.EmailError),
                () => saveNewEmailCheckBox.Visibility == BoolToVisible(ViewModel.IsSaveNewEmailVisible),
                () => ViewModel.IsSaveNewEmail == saveNewEmailCheckBox.Checked,

                () => ResetPaymentErrorStateIfNeccessary(ViewModel.PaymentMethodError),
                () => replacementsLayout.Visibility == BoolToVisible(ViewModel.ReplacementsViewModel.IsVisible),

                () => promocodeLayout.Visibility == BoolToVisible(ViewModel.PromocodeState != AccordionElementState.Gone),
                () => promocodeAddButton.Visibility == BoolToVisible(ViewModel.PromocodeState == AccordionElementState.Inactive),
                () => promocodeInputLayout.Visibility == BoolToVisible(ViewModel.PromocodeState == AccordionElementState.Active),
                () => ViewModel.PromocodeValue == promocodeInput.Text,
                () => promocodeInfo.Text == ViewModel.PromocodeInfo,
                () => promocodeRemoveButton.Visibility == BoolToVisible(ViewModel.PromocodeEntered),
                () => promocodeError.Text == ViewModel.PromocodeErrorMessage,
                () => promocodeError.Visibility == BoolToVisible(ViewModel.PromocodeError),
                () => promocodeCancelButton.Visibility == BoolToVisible(ViewModel.PromocodeError),

                () => pointsLayout.Visibility == BoolToVisible(ViewModel.BonusesEnabled && ViewModel.PointsPaymentState != AccordionElementState.Gone),
                () => pointsAddButton.Visibility == BoolToVisible(ViewModel.PointsPaymentState == AccordionElementState.Inactive),
                () => pointsInputLayout.Visibility == BoolToVisible(ViewModel.PointsPaymentState == AccordionElementState.Active),
                () => pointsAvailable.Text == ViewModel.PointsAvailableText,
                () => pointsInput.Text == ViewModel.PointsPaymentValue.ToString(),
                () => loyaltyInformer.Visibility == BoolToVisible(ViewModel.IsInLoyalty),

                () => productsTitle.Visibility == BoolToVisible(ViewModel.AreInCartItemsExists),
                () => reservedProductsTitle.Visibility == BoolToVisible(ViewModel.AreReservedItemsExists),
                () => _reservedProductsRecyclerView.Visibility == BoolToVisible(ViewModel.AreReservedItemsExists),
                () => adultWarning.Visibility == BoolToVisible(ViewModel.IsAdultWarningVisible),
                () => discountsRecyclerView.Visibility == BoolToVisible(ViewModel.HasDiscountItems && ViewModel.IsExpanded),
                () => expandButton.SetImageResource(GetPriceExpandOrCollapseResourceId(ViewModel.CanExpand, ViewModel.IsExpanded)),
                () => totalItemsPriceText.Text == ViewModel.TotalItemsPriceText,
                () => totalItemsPrice.Text == ViewModel.TotalItemsPrice,
                () => discountLayout.Visibility == BoolToVisible(ViewModel.HasDiscount),
                () => discount.Text == ViewModel.TotalDiscount,
                () => promocodeDiscountLayout.Visibility == BoolToVisible(ViewModel.HasPromocodeDiscount),
                () => promocodeDiscount.Text == ViewModel.PromocodeDiscount,
                () => deliveryPrice.Text == ViewModel.DeliveryPrice,
                () => oldDeliveryPrice.Text == ViewModel.OldDeliveryPrice,
                () => oldDeliveryPrice.Visibility == BoolToVisible(ViewModel.IsOldDeliveryPriceVisible),
                () => totalPriceText.Text == ViewModel.TotalPriceText,
                () => totalPrice.Text == ViewModel.TotalPrice,
                () => paymentButton.Text == ViewModel.PaymentButtonText,
                () => SetButtonStyle(paymentButton, ViewModel.PaymentButtonEnabled),

                { backButton, nameof(backButton.Click), ViewModel.OnBackPressed },
                { retryButton, nameof(retryButton.Click), ViewModel.Retry },
                { deliveryInfoIcon, nameof(deliveryInfoIcon.Click), ViewModel.OnDeliveryInfoClicked },
                { porchInput, nameof(porchInput.Click), ViewModel.TapOnEntrance },
                { floorInput, nameof(floorInput.Click), ViewModel.TapOnFloor },
                { flatInput, nameof(flatInput.Click), ViewModel.TapOnFlat },
                { intercomInput, nameof(intercomInput.Click), ViewModel.TapOnCode },
                { commentInput, nameof(commentInput.Click), ViewModel.TapOnComment },
                { _hasDeliveryToDoorCheckBox, nameof(_hasDeliveryToDoorCheckBox.Click), () => SetDeliveryToDoor(_hasDeliveryToDoorCheckBox.Checked) },
                { _deliveryDateTimeInput, nameof(_deliveryDateTimeInput.Click), ViewModel.OnSelectDeliveryClicked },
                { _driveNumberLayout, nameof(_driveNumberLayout.Click), ViewModel.OnDriveCarChange },
                { _driveAddCarLayout, nameof(_driveAddCarLayout.Click), ViewModel.OnDriveCarAdd },
                { _customRecipientToggle, nameof(_customRecipientToggle.Click), () => ViewModel.CustomRecipient = _customRecipientToggle.Checked },
                { _nameInput, nameof(_nameInput.Click), ViewModel.TapOnNotMeName },
                { _customPhoneInput, nameof(_customPhoneInput.Click), ViewModel.TapOnNotMeTel },
                { _emailInput, nameof(_emailInput.Click), ViewModel.TapOnNotMeEmail },
                { promocodeAddButton, nameof(promocodeAddButton.Click), ViewModel.OnPromocodeAdd },
                { promocodeOkButton, nameof(promocodeOkButton.Click), ViewModel.OnPromocodeOkClicked },
                { promocodeRemoveButton, nameof(promocodeRemoveButton.Click), ViewModel.OnPromocodeRemoveClicked },
                { promocodeError, nameof(promocodeError.Click), ViewModel.PromocodeErrorCommand.Trigger },
                { promocodeCancelButton, nameof(promocodeCancelButton.Click), ViewModel.PromocodeCancelCommand.Trigger },
                { pointsAddButton, nameof(pointsAddButton.Click), ViewModel.OnPointsPaymentAdd },
                { pointsRemoveButton, nameof(pointsRemoveButton.Click), ViewModel.OnPointsPaymentRemove },
                { pointsInfoButton, nameof(pointsInfoButton.Click), ViewModel.OnPointsPaymentInfoClick },
                { expandButton, nameof(expandButton.Click), ViewModel.OnSwitchIsExpanded },
                { paymentButton, nameof(paymentButton.Click), ViewModel.OnPaymentClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Points are typed as text; the view model keeps them between its minimum and maximum.
            EventHandler<global::Android.Text.TextChangedEventArgs> onPointsChanged = (_, _) =>
            {
                // The binding can only push text into pointsInput, because
                // PointsPaymentValue.ToString() cannot be assigned to, so this handler carries
                // typed text back. The comparison skips text that already matches the value, such
                // as the binding's own write. With a value of 150, the binding writes "150",
                // TextChanged fires, the strings match and nothing is sent. Typing "1500" differs,
                // so "1500" goes on.
                if (pointsInput.Text != ViewModel.PointsPaymentValue.ToString())
                {
                    // The text is passed as typed, including empty text; turning it into a number
                    // is left to SetPointsPaymentValue.
                    ViewModel.SetPointsPaymentValue(pointsInput.Text);
                }
            };
            // Attached by hand and detached when the view is destroyed, so a recreated view does
            // not leave this handler on the old input.
            pointsInput.TextChanged += onPointsChanged;
            Disposable.Create(() => pointsInput.TextChanged -= onPointsChanged).AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Reports both gaining and losing focus, as a bool, to OnEmailFocus. It is removed
            // with the view, like the points handler.
            EventHandler<View.FocusChangeEventArgs> onEmailFocus = (_, e) => ViewModel.OnEmailFocus(e.HasFocus);
            _emailInput.FocusChange += onEmailFocus;
            Disposable.Create(() => _emailInput.FocusChange -= onEmailFocus).AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Tied to the view lifecycle, not the fragment, because it captures promocodeInput
            // from this view. A recreated view subscribes again with its own input.
            ViewModel.PromocodeFocusCommand.SafeSubscribe(_ => promocodeInput.RequestFocus(), ViewLifecycleOwner);
        }

        /// <summary>
        /// Pages of the loyalty and stamps rules open over checkout; the others in a bottom sheet.
        /// </summary>
        private void OpenInfoPage(InfoPageViewModel.Parameter parameter)
        {
            // The three InfoType values are matched with a pattern "or", so adding a loyalty-like
            // page means adding it to this list.
            if (parameter.InfoType is InfoType.LoyaltyPolicy or InfoType.EmployeesLoyaltyPolicy or InfoType.StampsPolicy)
            {
                OpenLoyaltyPolicy(parameter);
            }
            else
            {
                // Any other InfoType value takes this path.
                OpenPrivacyPolicy(parameter);
            }
        }

        /// <summary>
        /// Products the server could not take: the sheet removes them from the cart, and checkout
        /// goes back to the cart to show what is left.
        /// </summary>
        private void ShowErrorProducts(ErrorProductsViewModel.Parameter parameter)
        {
            // Created through the factory and given the parameter, packed by ToNavBundle, as its
            // arguments.
            var fragment = _fragmentFactory.Instantiate<ErrorProductsFragment>();
            fragment.Arguments = parameter.ToNavBundle();
            // OnBackAction is a plain callback, so GoBackAsync is started without being awaited;
            // SafeFireAndForget catches an exception from it, so it is not left unobserved.
            fragment.OnBackAction = () => GoBackAsync().SafeFireAndForget();
            // Shown with the child fragment manager, so the sheet belongs to checkout.
            fragment.Show(ChildFragmentManager, null);
        }

        /// <summary>
        /// A car added in the form becomes the car of this order.
        /// </summary>
        private async Task ShowAddNewCarDialog(CarFormViewModel.Parameter parameter)
        {
            // Waits for the popup to finish. A null result changes nothing, so the order keeps its
            // current car.
            var car = await AddCarPopup.ShowAsync(_fragmentFactory, parameter);
            if (car != null)
            {
                ViewModel.UpdateCar(car);
            }
        }

        /// <summary>
        /// The car chosen in the list becomes the car of this order; closing the list keeps the old
        /// one.
        /// </summary>
        private async Task OpenSelectCarScreen(Unit _)
        {
            // Uses the platform's current activity, not this fragment's host. If there is none, or
            // it is not an AppCompatActivity, no sheet is shown and the car stays as it was.
            if (Xamarin.Essentials.Platform.CurrentActivity is not AppCompatActivity activity)
            {
                return;
            }

            var sheet = _fragmentFactory.Instantiate<SelectCarFragment>();
            // The sheet goes on the activity's fragment manager, so it is not a child of checkout.
            sheet.Show(activity.SupportFragmentManager, null);
            // Execute completes with the chosen car or with null; only a non-null car reaches
            // UpdateCar.
            var car = await sheet.Execute();
            if (car != null)
            {
                ViewModel.UpdateCar(car);
            }
        }
    }
}
