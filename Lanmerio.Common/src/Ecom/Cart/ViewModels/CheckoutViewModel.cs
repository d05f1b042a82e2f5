/*
 * Drives the checkout screen. Start subscribes to the view model's own property changes and to its
 * command subjects, then calls LoadData. LoadData asks the checkout service for data for the
 * current receiving method and rebuilds from the reply the address fields, payment methods,
 * replacements, delivery slot, totals, and the promocode and points blocks. Edits to the
 * recipient, email, phone, slot and payment method update validation flags, and
 * PaymentButtonEnabled combines those flags. A pay tap goes through _commitSubject to Commit,
 * which can save a new email to the profile and then sends the order. Navigation leaves the class
 * only through debounced observables built over private subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Analytics.Firebase;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Controls.Accordion;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.Cart.Enums;
using Lanmerio.Common.Ecom.Cart.Errors;
using Lanmerio.Common.Ecom.Cart.ViewModels.Replacements;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ErrorProducts;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.Interactors;
using CSharpFunctionalExtensions;
using ImTools;
using static Lanmerio.Common.Ecom.AddressStoreSelection.ReceivingMethod;
using Unit = System.Reactive.Unit;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    /// <summary>
    /// Most screen state sits in private fields behind setters that return early when the value is
    /// unchanged and otherwise raise a change notification. Many of these setters also raise
    /// PaymentButtonEnabled, so the view evaluates the pay button again after each relevant edit.
    /// </summary>
    [RequiresAuthorization]
    public sealed class CheckoutViewModel : ScreenViewModel
    {
        /// <summary>
        /// Used by the PaymentButtonEnabled getter, which logs on every read, by OnResumed, and by
        /// Commit when the server returns an empty payment URL.
        /// </summary>
        private readonly ILogService _logService;

        #region ValidationTexts

        /// <summary>
        /// Shown for a blank email, a blank delivery date, a blank custom name and a blank custom
        /// phone.
        /// </summary>
        private const string FieldRequiredText = "Обязательное поле";
        /// <summary>
        /// Only SetCustomName uses this text, for a custom name that is not blank but fails
        /// AuthValidationHelper.IsValidFirstName.
        /// </summary>
        private const string FieldIncorrectText = "Проверьте формат поля";
        /// <summary>
        /// Used when a phone value has been typed but IsPhoneFilled is false.
        /// </summary>
        private const string FieldNotFilledText = "Поле не заполнено полностью";
        /// <summary>
        /// Set by the IsPaymentMethodSelected setter and by Commit while no payment method is
        /// selected.
        /// </summary>
        private const string PaymentMethodRequiredText = "Необходимо выбрать способ оплаты";

        #endregion

        public const int InputMaxLength = 30;
        public const int CommentInputMaxLength = 200;

        /// <summary>
        /// OnSelectDeliveryClicked sends the current _dates list through this subject. The view
        /// reads it as SelectDeliveryCommand.
        /// </summary>
        private readonly Subject<DeliveryDateTimeViewModel.Parameter> _selectDeliveryCommand =
            new Subject<DeliveryDateTimeViewModel.Parameter>();

        /// <summary>
        /// Commit sends through this subject after an online-payment order is created and a payment
        /// URL has come back.
        /// </summary>
        private readonly Subject<CheckoutWebViewModel.Parameter> _paymentCommand =
            new Subject<CheckoutWebViewModel.Parameter>();

        /// <summary>
        /// Commit sends through this subject after an offline-payment order is created, so the
        /// success screen opens without a payment web view.
        /// </summary>
        private readonly Subject<CheckoutSuccessViewModel.Parameter> _successfulPaymentSubject =
            new Subject<CheckoutSuccessViewModel.Parameter>();

        /// <summary>
        /// Shared by the loyalty rules link, the stamps rules link, the links inside the bonus
        /// informers and the promocode error link. Each request hides the tab bar.
        /// </summary>
        private readonly Subject<InfoPageViewModel.Parameter> _onOpenInfoPage =
            new Subject<InfoPageViewModel.Parameter>();

        /// <summary>
        /// Only PopRootBack sends through this subject. It is the action of the alert shown for an
        /// address that does not match the store.
        /// </summary>
        private readonly Subject<Unit> _popToRootCommand = new Subject<Unit>();
        /// <summary>
        /// Pay taps are pushed into this subject. Start is what subscribes Commit to it, so a tap
        /// sent before Start reaches no handler.
        /// </summary>
        private readonly Subject<Unit> _commitSubject = new Subject<Unit>();
        /// <summary>
        /// The constructor subscribes SaveAddressData to this subject, so every back press saves
        /// the address details before the back command is sent.
        /// </summary>
        private readonly Subject<Unit> _onBackPressed = new Subject<Unit>();
        /// <summary>
        /// The PointsPaymentValue setter feeds this subject while points are active. The
        /// constructor samples it to limit the analytics events.
        /// </summary>
        private readonly Subject<Unit> _reportPointsUsedSubject = new Subject<Unit>();
        /// <summary>
        /// Sent only at the end of SaveAddressData, so back navigation always comes after the typed
        /// address details have been saved.
        /// </summary>
        private readonly Subject<Unit> _goBackCommand = new Subject<Unit>();
        /// <summary>
        /// Commit sends through this subject when it is called while the form is invalid. Nothing
        /// is sent to the server in that case.
        /// </summary>
        private readonly Subject<Unit> _onCommitError = new Subject<Unit>();
        /// <summary>
        /// OnDriveCarAdd sends a parameter with a null car through this subject.
        /// </summary>
        private readonly Subject<CarFormViewModel.Parameter> _onAddCar = new Subject<CarFormViewModel.Parameter>();
        private readonly Subject<Unit> _onSelectCar = new Subject<Unit>();

        /// <summary>
        /// OnPointsPaymentInfoClick sends the adult-points informer text and its link phrase
        /// through this subject.
        /// </summary>
        private readonly Subject<CheckoutPointsPaymentInformerViewModel.Parameter> _onOpenPointsInformer
            = new Subject<CheckoutPointsPaymentInformerViewModel.Parameter>();

        /// <summary>
        /// Only its DeliveryWeightViewModelParameter is read here, for the delivery info popup and
        /// for the visibility of the delivery info icon.
        /// </summary>
        private Parameter _parameter;
        /// <summary>
        /// Supplies ReceivingMethod, ActiveStore and DeliveryAddress. Many display texts are
        /// computed from it on every read, so they follow the context's current values.
        /// </summary>
        private readonly Lanmerio.Common.Ecom.IEcomContext _ecomContext;
        private readonly IUserContext _userContext;
        private readonly IUserAddressService _userAddressService;
        private readonly IAdminContext _adminContext;
        private readonly IInfoMessageService _infoMessageService;
        private readonly DefaultErrorTranslator _errorTranslator;
        private readonly CheckoutService _checkoutService;
        /// <summary>
        /// The cart's items are split into non-adult (Items) and adult (ItemsReserved) lists, and
        /// its quantity feeds the item count texts.
        /// </summary>
        private readonly Cart _cart;
        private readonly IStoreService _storeService;
        private readonly ProfileInteractor _profileInteractor;
        /// <summary>
        /// Start watches its Cars collection. For car pickup, LoadData refreshes it with
        /// GetCars(true).
        /// </summary>
        private readonly ICarsRepository _carsRepository;
        private readonly IEcomImageLinkProvider _ecomImageLinkProvider;
        /// <summary>
        /// Supplies the return and failure URLs sent with an order, and builds the payment web view
        /// parameter from the payment URL the server returns.
        /// </summary>
        private readonly PaymentUrlHelper _paymentUrlHelper;

        /// <summary>
        /// LoadData rebuilds this list every time from the chosen method's delivery or pickup
        /// dates. It is null until then, and GetNearestDateTime and SelectDateTimeFromExistingOrder
        /// use null-conditional access on it.
        /// </summary>
        private List<DeliveryDateItemViewModel> _dates;
        /// <summary>
        /// Commit copies the typed porch, floor, flat, intercom and comment into this address
        /// before sending it for delivery. The pickup branch of Commit sets it to null.
        /// </summary>
        private UserAddress? _defaultAddress;

        /// <summary>
        /// Records which operation failed last, so Retry can repeat it. Before any failure it holds
        /// the first member, GetData.
        /// </summary>
        private RetryAction _retryAction;
        /// <summary>
        /// Changed only through OnDateTimeSelected. A reload with saveCurrentDateTime keeps it if
        /// IsSelectedDateTimeExists still finds it among the new dates.
        /// </summary>
        private SelectedDateTime? _selectedDateTime;

        /// <summary>
        /// Holds the Id of the receive method returned by the last successful LoadData, which is
        /// sent as Receive.Id. Its initial value is 1.
        /// </summary>
        private long _receiveMethodId = 1;
        /// <summary>
        /// The server's summary price. UpdateTotalPrice treats it as including delivery: it
        /// subtracts _deliveryPrice for the order total and uses it as it is for the grand total.
        /// </summary>
        private decimal _summaryPrice;
        private decimal _deliveryPrice;

        /// <summary>
        /// The Email setter compares this against _profileEmail to decide whether the "save new
        /// e-mail" option is offered.
        /// </summary>
        private string _email = string.Empty;
        private string _profileEmail = string.Empty;
        /// <summary>
        /// True until the first OnResumed finishes. That first resume skips the reload because
        /// Start has just loaded the data.
        /// </summary>
        private bool _firstStart = true;

        private bool _tabBarVisible;
        private VisualState _state;
        private string _title = "Оформление заказа";
        /// <summary>
        /// The last successful checkout response. Commit passes it to analytics after an order is
        /// created.
        /// </summary>
        private CheckoutDto _checkoutData;
        private bool _isInLoyalty;
        /// <summary>
        /// Set by UpdateCar. While it is non-null, UpdateCarView shows this car instead of the
        /// repository's default car.
        /// </summary>
        private Car? _selectedDefaultCar;

        /// <summary>
        /// Changed only through the public IsPhoneFilled setter. Nothing in this class computes it
        /// from the phone text.
        /// </summary>
        private bool _isPhoneFilled;
        private bool _isNameValid;
        private bool _isCustomNameValid;
        private bool _isPaymentMethodSelected;

        /// <summary>
        /// False means the order is for the profile user. Name, Phone and Email are then filled
        /// from the profile by OnCustomRecipientChanged.
        /// </summary>
        private bool _customRecipient = false;
        /// <summary>
        /// Holds the product discounts not linked to a promocode, as computed by
        /// GetTotalDiscountValue. HasDiscount and TotalDiscount read it.
        /// </summary>
        private decimal _totalDiscountValue;
        /// <summary>
        /// The sum of the Change of every promocode in the summary, as computed by
        /// GetPromocodeDiscountValue.
        /// </summary>
        private decimal _promocodeDiscountValue;
        /// <summary>
        /// Holds the non-adult plus the adult item prices from the summary. The two values below
        /// keep the parts apart for the expandable breakdown.
        /// </summary>
        private decimal _totalItemsPriceValue;
        private decimal _totalReservedItemsPriceValue;
        private decimal _totalCartItemsPriceValue;

        public string PorchPlaceholder { get; } = "Подъезд";
        public string FloorPlaceholder { get; } = "Этаж";
        public string FlatPlaceholder { get; } = "Квартира/Офис";
        public string IntercomPlaceholder { get; } = "Код домофона";
        public string CommentPlaceholder { get; } = "Комментарий к заказу";

        public string DriveHeaderText { get; } = "Автомобиль";
        public string DriveCarAddText { get; } = "Добавить автомобиль";

        public string ReceiverHeaderText { get; } = "Информация о получателе";
        public string CustomReceiverText { get; } = "Получать заказ буду не я";
        public string NamePlaceholder { get; } = "Имя";
        public string PhonePlaceholder { get; } = "Телефон";
        public string CustomNamePlaceholder { get; } = "Имя *";
        public string CustomPhonePlaceholder { get; } = "Телефон *";
        public string EmailPlaceholder { get; } = "E-mail *";

        public string PaymentHeaderText { get; } = "Способ оплаты";
        public string ProductsTitle = "Товары";
        public string ReservedProductsTitle = "Резерв в магазине";
        /// <summary>
        /// LoadData rebuilds its list from the active store's replacements. Its SelectedItem is
        /// sent as ReplacementMethodId when an order is submitted.
        /// </summary>
        public ReplacementsViewModel ReplacementsViewModel { get; } = new ReplacementsViewModel();
        /// <summary>
        /// This single collection instance lives for the whole screen. LoadData updates it with
        /// ReplaceRange, and RefreshButtonText reads the field directly.
        /// </summary>
        private ObservableRangeCollection<PaymentMethodItemViewModel> _paymentMethodItemViewModels = new ObservableRangeCollection<PaymentMethodItemViewModel>();

        #region TotalAndHeaderText

        private string _paymentMethodError = string.Empty;

        public string TotalInCartTitle { get; } = "Товары в заказе";
        public string TotalReservedTitle { get; } = "Резерв в магазине";

        private string _totalHeaderText ="Итого";
        private string _totalOrderPriceText = "Сумма заказа";
        private string _totalPriceText = "Общая стоимость";

        /// <summary>
        /// These texts are shown until the error translator replaces them after a failed load or
        /// commit.
        /// </summary>
        private string _errorTitle = "Упс! Что-то пошло не так.";
        private string _errorMessage = "Небольшие технические проблемы,\nпопробуйте обновить экран.";
        private string _errorButtonTitle = "Повторить";

        private string _street = string.Empty;
        private string _porch = string.Empty;
        private string _floor = string.Empty;
        private string _flat = string.Empty;
        private string _intercom = string.Empty;
        /// <summary>
        /// Unlike the other text fields, this one starts as null. Commit and SaveAddressData send
        /// an empty string in its place when it is null.
        /// </summary>
        private string _comment;
        private string _driveCarNumber = string.Empty;
        private string _driveCarDescription = string.Empty;
        private bool _carAvailable;
        /// <summary>
        /// Holds the display text of the chosen slot. IsDeliveryValid only checks that this text is
        /// not blank, not that the slot is still offered.
        /// </summary>
        private string _selectedDeliveryDate = string.Empty;
        private string _deliveryError = string.Empty;
        private string _customName = string.Empty;
        private string _customNameError = string.Empty;
        private string _name = string.Empty;
        private string _phone = string.Empty;
        private string _customPhone = string.Empty;
        private string _customPhoneError = string.Empty;
        private bool _isPhoneEditable;
        private string _totalItemsPriceText = "";
        private string _totalItemsCountText = "";
        private string _deliveryPriceText = string.Empty;
        private string _oldDeliveryPrice = string.Empty;
        private bool _isOldDeliveryPriceVisible;
        private string _totalOrderPrice = string.Empty;
        private string _totalPrice = string.Empty;
        private string _paymentButtonText = string.Empty;
        private string _emailError = string.Empty;

        public string TotalDiscountTitle { get; } = "Скидка";
        public string PromocodeDiscountTitle { get; } = "Промокод";

        #endregion

        #region TogglesAndStates

        /// <summary>
        /// LoadData sets this flag whenever the cart holds any adult item.
        /// </summary>
        private bool _isAdultWarningVisible = false;

        public string ReservedWarningText { get; } =
            "Зарезервированные товары необходимо оплатить внутри магазина на кассе пункта выдачи";

        public string DeliveryToDoorText { get; } = "Оставить у двери";

        /// <summary>
        /// Starts true. Every read of NearestTimeslotWarningText sets it again from the current
        /// dates and receiving method.
        /// </summary>
        private bool _isNearestTimeslotWarningVisible = true;

        /// <summary>
        /// For delivery methods LoadData copies this from the active store. For pickup and car
        /// pickup it is set to false.
        /// </summary>
        private bool _hasDeliveryToDoor;
        /// <summary>
        /// The user's choice. It is sent in every branch of Commit, including the pickup branch.
        /// </summary>
        private bool _deliveryToDoor;

        #endregion


        /// <summary>
        /// OnSwitchIsExpanded toggles this flag only when CanExpand is true, and forces it to false
        /// otherwise.
        /// </summary>
        private bool _isExpanded = false;
        /// <summary>
        /// Starts as Gone. UpdateBonuses changes it through SetState on the field, which skips the
        /// setter's side effects.
        /// </summary>
        private AccordionElementState _promocodeState = AccordionElementState.Gone;

        #region Promocode

        private string _promocodeValue = string.Empty;
        private string _promocodeInfo = string.Empty;
        private bool _isSaveNewEmail;
        private bool _isSaveNewEmailVisible;
        private bool _bonusesEnabled;
        private bool _onlyOneMechanicInformerVisible;
        /// <summary>
        /// Built by UpdateBonuses from segment HTML. It is shown when the promocode and points
        /// blocks are available together.
        /// </summary>
        private LinkedText _onlyOneMechanicInformer;

        /// <summary>
        /// Start subscribes OnPromocodeErrorCommand to this command. It opens the promocode info
        /// page when an error link is present.
        /// </summary>
        public UICommand PromocodeErrorCommand { get; } = new UICommand();
        public UICommand PromocodeCancelCommand { get; } = new UICommand();
        /// <summary>
        /// Triggered by OnPromocodeAdd, so the view can move focus to the promocode input.
        /// </summary>
        public UICommand PromocodeFocusCommand { get; } = new UICommand();

        /// <summary>
        /// True only after the server's summary reports the code as Active. Commit sends the code
        /// only while this is true.
        /// </summary>
        private bool _promocodeEntered;
        private bool _promocodeError;
        /// <summary>
        /// OnPromcodeChanged sets this after any edit. A confirmation, an error or a reset clears
        /// it.
        /// </summary>
        private bool _promocodeChanged;
        private string _promocodeErrorMessage = string.Empty;
        private string _promocodeErrorLink = string.Empty;

        public string PromocodeTitle { get; } = "Промокод";

        #endregion

        #region Points

        /// <summary>
        /// Starts as Gone. UpdateBonuses decides the real state once the segment and points data
        /// arrive.
        /// </summary>
        private AccordionElementState _pointsPaymentState = AccordionElementState.Gone;
        private string _pointsAvailableText = "";
        private string _pointsBurnableText = "";
        /// <summary>
        /// Set by UpdateBonuses to the available points. SetPointsPaymentValue and Commit clamp the
        /// value to this upper bound.
        /// </summary>
        private int _pointsPaymentMaxValue;
        /// <summary>
        /// UpdateBonuses sets this to 0, so the lowest clamped value is 0 points.
        /// </summary>
        private int _pointsPaymentMinValue;
        private int _pointsPaymentValue;
        private LinkedText? _pointsPaymentAdultText;
        private LinkedText? _noPointsText;
        /// <summary>
        /// Starts with a text whose link action does nothing. UpdateBonuses replaces it with server
        /// text once the segment loads.
        /// </summary>
        private LinkedText? _pointsNotAvailableText = new LinkedText("Списание баллов в настоящий момент невозможно.\nВоспользоваться своими баллами можно позднее.", "позднее", () => { });

        #endregion

        /// <summary>
        /// The command passes its parameter through unchanged. ShowErrorProductsList triggers it
        /// with the cart items the server rejected.
        /// </summary>
        public UICommand<
            ErrorProductsViewModel.Parameter,
                ErrorProductsViewModel.Parameter> OpenErrorProductsPopup =
            new UICommand<ErrorProductsViewModel.Parameter, ErrorProductsViewModel.Parameter>(p => p);

        /// <summary>
        /// Triggered only by OnDeliveryInfoClicked, and only when the screen parameter carries
        /// delivery weight data.
        /// </summary>
        public UICommand<DeliveryWeightViewModel.Parameter> OpenDeliveryInfoCommand { get; } =
            new UICommand<DeliveryWeightViewModel.Parameter>();

        /// <summary>
        /// Stores the dependencies and sets up the subscriptions that live until the screen closes.
        /// The item lists are built once from the cart as it is now, and data loading is left to
        /// Start.
        /// </summary>
        public CheckoutViewModel(Parameter parameter,
            IEcomContext ecomContext,
            IUserContext userContext,
            IAdminContext adminContext,
            CheckoutService checkoutService,
            Cart cart,
            DefaultErrorTranslator errorTranslator,
            IInfoMessageService infoMessageService,
            ILogService logService,
            ProfileInteractor profileInteractor,
            IStoreService storeService,
            ICarsRepository carsRepository,
            Func<ProductOffer, CartItemViewModel> itemFactory,
            IEcomImageLinkProvider ecomImageLinkProvider,
            IUserAddressService userAddressService,
            PaymentUrlHelper paymentUrlFactory)
        {
            _parameter = parameter;
            _ecomContext = ecomContext;
            _userContext = userContext;
            _adminContext = adminContext;
            _infoMessageService = infoMessageService;
            _checkoutService = checkoutService;
            _cart = cart;
            _errorTranslator = errorTranslator;
            _logService = logService;
            _storeService = storeService;
            _profileInteractor = profileInteractor;
            _carsRepository = carsRepository;
            _ecomImageLinkProvider = ecomImageLinkProvider;
            _userAddressService = userAddressService;
            _paymentUrlHelper = paymentUrlFactory;

            // Pressing back saves the typed address details to the context before navigating back.
            _onBackPressed.Subscribe(_ =>
            {
                SaveAddressData();
            }).AddTo(CloseDisposable);

            // Adult items go into the reserved list and all other items into the main list. Each
            // item view model is disposed when the screen closes.
            Items = new ObservableRangeCollection<CartItemViewModel>(_cart.Items
                .Where(item => !item.IsAdult)
                .Select(p =>
                    itemFactory(p).AddTo(CloseDisposable)));
            ItemsReserved = new ObservableRangeCollection<CartItemViewModel>(_cart.Items
                .Where(item => item.IsAdult)
                .Select(p =>
                    itemFactory(p).AddTo(CloseDisposable)));

            // Sample sends analytics for the latest points value at most once every 15 seconds, so
            // moving the slider does not produce a flood of events.
            _reportPointsUsedSubject.Sample(TimeSpan.FromMilliseconds(15000)).Subscribe(_ =>
            {
                ReportPointsUsed();
            }).AddTo(CloseDisposable);

            // Starts empty. SetupPromocodesAndDiscounts fills it, and that runs only when the
            // promocode block is enabled.
            DiscountItems = new ObservableRangeCollection<DiscountItemViewModel>();
        }

        protected override string ScreenName => "Checkout";

        public override bool TabBarVisible
        {
            get => _tabBarVisible;
            protected set
            {
                if (_tabBarVisible == value) return;
                _tabBarVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// LoadData and Commit set InProgress while they run, then Default or Error. An
        /// error-products result leaves it at InProgress.
        /// </summary>
        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value) return;
                _state = value;
                RaisePropertyChanged();
            }
        }

        public string Title
        {
            get => _title;
            private set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Computed on every read from the context. A receiving method not listed throws, so a new
        /// enum member must be handled here and in ReceivingTypeText.
        /// </summary>
        public string DeliveryHeaderText => this._ecomContext.ReceivingMethod switch
        {
            ReceivingMethod.RegionDefault => "Адрес Доставки",
            ReceivingMethod.ExpressDelivery => "Адрес Доставки",
            ReceivingMethod.Delivery => "Адрес Доставки",
            ReceivingMethod.Pickup => "Магазин для самовывоза",
            ReceivingMethod.CarPickup => "Информация об Авто",
            _ => throw new ArgumentOutOfRangeException(),
        };

        private bool _isDeliveryInfoIconVisible;
        private bool _isDeliveryInfoTitleVisible;
        private string _deliveryInfoText = string.Empty;

        /// <summary>
        /// Computed from the context on every read. Nothing in this class raises a change
        /// notification for it.
        /// </summary>
        public bool IsDriveInfoViewVisible => ReceivingMethod == ReceivingMethod.CarPickup;

        public bool IsDeliveryInfoIconVisible
        {
            get => _isDeliveryInfoIconVisible;
            private set
            {
                if (_isDeliveryInfoIconVisible == value) return;
                _isDeliveryInfoIconVisible = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// LoadData sets this to true exactly for delivery methods, as decided by IsDelivery.
        /// </summary>
        public bool IsDeliveryInfoTitleVisible
        {
            get => _isDeliveryInfoTitleVisible;
            private set
            {
                if (_isDeliveryInfoTitleVisible == value) return;
                _isDeliveryInfoTitleVisible = value;
                RaisePropertyChanged();
            }
        }

        public string DeliveryInfoTitle => "Информация о доставке";

        public string DeliveryInfoText
        {
            get { return _deliveryInfoText; }
            private set
            {
                if (string.Equals(_deliveryInfoText, value, StringComparison.Ordinal)) return;
                _deliveryInfoText = value;
                RaisePropertyChanged();
            }
        }

        public string DriveZoneInfo => "Заезжайте на парковку в зону выдачи \"ДРАЙВ АВТО\" согласно схеме, указанной в вашем заказе";

        public string DriveZoneTitle => "Информация об Авто";

        /// <summary>
        /// Uses the same IsDelivery check that LoadData uses to choose between the delivery address
        /// line and the store address for Street.
        /// </summary>
        public string AddressPlaceholder => ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod)
            ? "Улица, дом"
            : "Адрес магазина";

        public string DateHeaderText => ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod)
            ? "Дата и время доставки"
            : "Когда можно забрать";

        public string DatePlaceholder => ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod) ? "Дата доставки" : "Дата получения";

        public string PromocodeErrorTitle => "Указан некорректный промокод";
        public string PromocodeAlertOkButton => "Закрыть";
        public string PromocodeButtonOk => "ОК";
        public string PromocodeButtonCancel => "Отмена";

        public bool IsInLoyalty
        {
            get => _isInLoyalty;
            private set
            {
                if (_isInLoyalty == value) return;
                _isInLoyalty = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A missing AppConfig or StampsConfig makes the chain null, and comparing with true then
        /// counts stamps as off.
        /// </summary>
        private bool StampsEnabled => _adminContext.AppConfig?.StampsConfig?.ShowStampsToCurrentUser == true;

        /// <summary>
        /// Each read builds a new LinkedText, so the stamps wording follows the current admin
        /// config.
        /// </summary>
        public LinkedText LoyaltyInformerText => StampsEnabled
            ? PointsAndStampsInformerText
            : PointsInformerText;

        /// <summary>
        /// The {0} placeholder holds the single highlighted phrase, and tapping it calls
        /// ShowLoyaltyRules.
        /// </summary>
        private LinkedText PointsInformerText => new LinkedText(
            "За данный заказ вам будут начислены баллы согласно правилам {0}", "программы лояльности",
            ShowLoyaltyRules);

        /// <summary>
        /// The phrases fill {0} and {1} in order, and the actions match them in the same order: the
        /// first opens the stamps rules, the second the loyalty rules.
        /// </summary>
        private LinkedText PointsAndStampsInformerText => new LinkedText(
            "За данный заказ вам будут начислены баллы и {0} согласно правилам {1}",
            new[] {"марки", "программы лояльности"},
            ShowStampsRules,
            ShowLoyaltyRules);

        public string EmailBillInfoText => "На указанный email придет квитанция об оплате";

        public string SaveNewEmailText => "Сохранить новый e-mail";

        public string PromocodeEditTextHint => "Укажите промокод";

        #region Payments

        /// <summary>
        /// LoadData updates the existing collection in place with ReplaceRange, so views bound to
        /// this instance see the new methods.
        /// </summary>
        public ObservableRangeCollection<PaymentMethodItemViewModel> PaymentMethodItemViewModels
        {
            get => _paymentMethodItemViewModels;
            private set
            {
                if (Equals(PaymentMethodItemViewModels, value)) return;
                _paymentMethodItemViewModels = value;
                RaisePropertyChanged();
            }
        }
        
        #endregion
        
        public ObservableRangeCollection<CartItemViewModel> Items { get; }
        public ObservableRangeCollection<CartItemViewModel> ItemsReserved { get; }

        public ObservableRangeCollection<DiscountItemViewModel> DiscountItems { get; }

        /// <summary>
        /// Computed on every read over DiscountItems. Nothing in this class raises a change
        /// notification for it.
        /// </summary>
        public bool HasDiscountItems => DiscountItems.Any();

        public string PaymentMethodError
        {
            get => _paymentMethodError;
            private set
            {
                if (string.Equals(_paymentMethodError, value, StringComparison.Ordinal)) return;
                _paymentMethodError = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// OnPaymentMethodSelected and LoadData only ever set this to true. Commit therefore looks
        /// up the selected item itself instead of trusting the flag.
        /// </summary>
        public bool IsPaymentMethodSelected
        {
            get => _isPaymentMethodSelected;
            private set
            {
                if (_isPaymentMethodSelected == value) return;
                _isPaymentMethodSelected = value;
                RaisePropertyChanged();
                // The error text follows the flag, so selecting a method clears the "choose a
                // payment method" message.
                PaymentMethodError = value ? string.Empty : PaymentMethodRequiredText;
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        #region Total properties

        public string TotalHeaderText
        {
            get => _totalHeaderText;
            private set
            {
                if (string.Equals(_totalHeaderText, value, StringComparison.Ordinal)) return;
                _totalHeaderText = value;
                RaisePropertyChanged();
            }
        }

        public string PriceText => ReceivingTypeText ?? "";

        /// <summary>
        /// RegionDefault is labelled the same as Pickup here, while LoadData maps RegionDefault to
        /// method id 1. A value not listed throws ArgumentOutOfRangeException.
        /// </summary>
        private string ReceivingTypeText => this._ecomContext.ReceivingMethod switch
        {
            ReceivingMethod.RegionDefault => "Самовывоз",
            ReceivingMethod.ExpressDelivery => "Экспресс-доставка",
            ReceivingMethod.Delivery => "Доставка",
            ReceivingMethod.Pickup => "Самовывоз",
            ReceivingMethod.CarPickup => "Авто",
            _ => throw new ArgumentOutOfRangeException(),
        };

        public string TotalOrderPriceText
        {
            get => _totalOrderPriceText;
            private set
            {
                if (string.Equals(_totalOrderPriceText, value, StringComparison.Ordinal)) return;
                _totalOrderPriceText = value;
                RaisePropertyChanged();
            }
        }

        public string TotalPriceText
        {
            get => _totalPriceText;
            private set
            {
                if (string.Equals(_totalPriceText, value, StringComparison.Ordinal)) return;
                _totalPriceText = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                if (string.Equals(_errorTitle, value, StringComparison.Ordinal)) return;
                _errorTitle = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value, StringComparison.Ordinal)) return;
                _errorMessage = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorButtonTitle
        {
            get => _errorButtonTitle;
            private set
            {
                if (string.Equals(_errorButtonTitle, value, StringComparison.Ordinal)) return;
                _errorButtonTitle = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Formatted as currency in the current culture with two decimals. Because it is computed,
        /// LoadData raises its change notification explicitly.
        /// </summary>
        public string TotalInCartOrderPrice => $"{_totalCartItemsPriceValue:C2}";

        public string TotalReservedOrderPrice => $"{_totalReservedItemsPriceValue:C2}";

        public bool IsAdultWarningVisible
        {
            get => _isAdultWarningVisible;
            private set
            {
                if (_isAdultWarningVisible == value) return;
                _isAdultWarningVisible = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNearestTimeslotWarningVisible
        {
            get => _isNearestTimeslotWarningVisible;
            private set
            {
                if (_isNearestTimeslotWarningVisible == value) return;
                _isNearestTimeslotWarningVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// This getter also updates IsNearestTimeslotWarningVisible. The warning is hidden for
        /// express delivery or when there is no slot.
        /// </summary>
        public string NearestTimeslotWarningText
        {
            // Reads the nearest slot, which is not necessarily the selected one. The text joins
            // that slot's DayOfMonth and TimeRange after a fixed prefix.
            get
            {
                var nearest = GetNearestDateTime();
                IsNearestTimeslotWarningVisible = nearest != null && ReceivingMethod != ReceivingMethod.ExpressDelivery;

                if (nearest == null) return string.Empty;

                var timeslot = $"{nearest.Day.DayOfMonth} {nearest.Time.TimeRange}";

                return $"Ближайшая доступная дата получения {timeslot}";
            }
        }

        /// <summary>
        /// True only when there is nothing to expand: not both item groups are present, and there
        /// is no product or promocode discount.
        /// </summary>
        public bool ExpandableHidden => !CanExpand && !HasDiscount && !HasPromocodeDiscount;

        /// <summary>
        /// Expansion needs both adult (reserved) items and non-adult items, so the breakdown always
        /// has two parts to show.
        /// </summary>
        public bool CanExpand => AreReservedItemsExists && AreInCartItemsExists;

        public bool HasDeliveryToDoor
        {
            get => _hasDeliveryToDoor;
            set
            {
                if (_hasDeliveryToDoor == value) return;
                _hasDeliveryToDoor = value;
                RaisePropertyChanged();
            }
        }

        public bool DeliveryToDoor
        {
            get => _deliveryToDoor;
            set
            {
                if (_deliveryToDoor == value) return;
                _deliveryToDoor = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Reserved items are the adult items. Both flags scan the cart on every read.
        /// </summary>
        public bool AreReservedItemsExists => _cart.Items.Any(item => item.IsAdult);
        public bool AreInCartItemsExists => _cart.Items.Any(item => !item.IsAdult);

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded == value) return;
                _isExpanded = value;
                RaisePropertyChanged();
            }
        }

        public string Street
        {
            get => _street;
            private set
            {
                if (!string.Equals(_street, value, StringComparison.Ordinal))
                {
                    _street = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Porch
        {
            get => _porch;
            private set
            {
                if (!string.Equals(_porch, value, StringComparison.Ordinal))
                {
                    _porch = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Floor
        {
            get => _floor;
            private set
            {
                if (!string.Equals(_floor, value, StringComparison.Ordinal))
                {
                    _floor = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Flat
        {
            get => _flat;
            private set
            {
                if (!string.Equals(_flat, value, StringComparison.Ordinal))
                {
                    _flat = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string Intercom
        {
            get => _intercom;
            private set
            {
                if (!string.Equals(_intercom, value, StringComparison.Ordinal))
                {
                    _intercom = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Public setter for the view. LoadData and SetExistingOrderData also write it from saved
        /// address or order data.
        /// </summary>
        public string Comment
        {
            get => _comment;
            set
            {
                if (string.Equals(_comment, value, StringComparison.Ordinal)) return;
                _comment = value;
                RaisePropertyChanged();
            }
        }

        public string DriveCarNumber
        {
            get => _driveCarNumber;
            private set
            {
                if (!string.Equals(_driveCarNumber, value, StringComparison.Ordinal))
                {
                    _driveCarNumber = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string DriveCarDescription
        {
            get => _driveCarDescription;
            private set
            {
                if (!string.Equals(_driveCarDescription, value, StringComparison.Ordinal))
                {
                    _driveCarDescription = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool CarAvailable
        {
            get => _carAvailable;
            private set
            {
                if (_carAvailable == value) return;
                _carAvailable = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// OnDateTimeSelected writes this with the slot's text. The extra notifications let the
        /// view read IsDeliveryValid and PaymentButtonEnabled again.
        /// </summary>
        public string SelectedDeliveryDate
        {
            get => _selectedDeliveryDate;
            set
            {
                if (string.Equals(_selectedDeliveryDate, value, StringComparison.Ordinal)) return;
                _selectedDeliveryDate = value;
                RaisePropertyChanged();
                // Raising this makes a bound view read the IsDeliveryValid getter again, and that
                // getter is what updates DeliveryError.
                RaisePropertyChanged(nameof(IsDeliveryValid));
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        public string DeliveryError
        {
            get => _deliveryError;
            private set
            {
                if (string.Equals(_deliveryError, value, StringComparison.Ordinal)) return;
                _deliveryError = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// This getter also sets DeliveryError. Express delivery is always valid, even without a
        /// date.
        /// </summary>
        public bool IsDeliveryValid
        {
            // With a non-express method, reading this sets DeliveryError as a side effect, so the
            // error shows up whenever the view or PaymentButtonEnabled reads the property.
            get
            {
                if (_ecomContext.ReceivingMethod == ReceivingMethod.ExpressDelivery)
                {
                    return true;
                }

                var isValid = !string.IsNullOrWhiteSpace(SelectedDeliveryDate);
                DeliveryError = isValid ? string.Empty : FieldRequiredText;
                return isValid;
            }
        }

        public bool CustomRecipient
        {
            get => _customRecipient;
            set
            {
                if (_customRecipient == value) return;
                _customRecipient = value;
                RaisePropertyChanged();

                if (_customRecipient)
                {
                    // Only hidden here. IsSaveNewEmail itself is left as it was, and
                    // OnCustomRecipientChanged refreshes both through Email when "me" is chosen
                    // again.
                    IsSaveNewEmailVisible = false;
                }

                RaisePropertyChanged(nameof(IsNameValid));
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                RaisePropertyChanged();

                // The name check tests _customName, not the value just set. When CustomRecipient
                // is off, IsNameValid is false, but PaymentButtonEnabled ignores it in that case.
                if (CustomRecipient)
                {
                    IsNameValid = AuthValidationHelper.IsValidFirstName(_customName);
                }
                else
                {
                    IsNameValid = false;
                }

                RaisePropertyChanged(nameof(IsNameValid));
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        /// <summary>
        /// The value goes through SetCustomName, so validation and CustomNameError are updated
        /// before the view is notified.
        /// </summary>
        public string CustomName
        {
            get => _customName;
            set
            {
                if (string.Equals(_customName, value, StringComparison.Ordinal)) return;
                SetCustomName(value);
                RaisePropertyChanged();
            }
        }

        public string CustomNameError
        {
            get => _customNameError;
            private set
            {
                if (string.Equals(_customNameError, value, StringComparison.Ordinal)) return;
                _customNameError = value;
                RaisePropertyChanged();
            }
        }

        public bool IsNameValid
        {
            get => _isNameValid;
            set
            {
                if (_isNameValid == value) return;
                _isNameValid = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        /// <summary>
        /// No validation runs here. Whether the phone is complete comes only from the separate
        /// IsPhoneFilled flag.
        /// </summary>
        public string Phone
        {
            get => _phone;
            set
            {
                if (string.Equals(_phone, value, StringComparison.Ordinal)) return;
                _phone = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsPhoneFilled));
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        public string CustomPhone
        {
            get => _customPhone;
            set
            {
                if (string.Equals(_customPhone, value, StringComparison.Ordinal)) return;
                _customPhone = value;
                RaisePropertyChanged();
                // The error texts are chosen in this order: required when blank, not filled when
                // the mask is incomplete, otherwise empty.
                CustomPhoneError = string.IsNullOrWhiteSpace(value)
                    ? FieldRequiredText
                    : !IsPhoneFilled
                        ? FieldNotFilledText
                        : string.Empty;
                RaisePropertyChanged(nameof(IsPhoneFilled));
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        public string PhoneMask => PersonalCabinetConstants.PhoneMask;

        public string CustomPhoneError
        {
            get => _customPhoneError;
            private set
            {
                if (string.Equals(_customPhoneError, value, StringComparison.Ordinal)) return;
                _customPhoneError = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set from outside this class. It recomputes CustomPhoneError with the same rule as the
        /// CustomPhone setter, but uses the new flag value.
        /// </summary>
        public bool IsPhoneFilled
        {
            get => _isPhoneFilled;
            set
            {
                if (_isPhoneFilled == value) return;
                _isPhoneFilled = value;
                RaisePropertyChanged();

                CustomPhoneError = string.IsNullOrWhiteSpace(_customPhone)
                    ? FieldRequiredText
                    : !value
                        ? FieldNotFilledText
                        : string.Empty;
                RaisePropertyChanged(nameof(PaymentButtonEnabled));
            }
        }

        public bool IsPhoneEditable
        {
            get => _isPhoneEditable;
            private set
            {
                if (_isPhoneEditable == value) return;
                _isPhoneEditable = value;
                RaisePropertyChanged();
            }
        }

        public string TotalItemsPriceText
        {
            get => _totalItemsPriceText;
            private set
            {
                if (string.Equals(_totalItemsPriceText, value, StringComparison.Ordinal)) return;
                _totalItemsPriceText = value;
                RaisePropertyChanged();
            }
        }

        public string TotalItemsCountText
        {
            get => _totalItemsCountText;
            private set
            {
                if (string.Equals(_totalItemsCountText, value, StringComparison.Ordinal)) return;
                _totalItemsCountText = value;
                RaisePropertyChanged();
            }
        }

        public string TotalItemsPrice => $"{_totalItemsPriceValue:C2}";

        /// <summary>
        /// Only a strictly positive total counts, so a discount of zero hides the discount row.
        /// </summary>
        public bool HasDiscount => _totalDiscountValue > decimal.Zero;

        /// <summary>
        /// Adds a minus sign in front of the currency text. For example, 150 is shown as "-150.00"
        /// with the culture's currency symbol.
        /// </summary>
        public string TotalDiscount => $"-{_totalDiscountValue:C2}";

        public bool HasPromocodeDiscount => _promocodeDiscountValue > decimal.Zero;

        public string PromocodeDiscount => $"-{_promocodeDiscountValue:C2}";

        public string DeliveryPrice
        {
            get => _deliveryPriceText;
            private set
            {
                if (string.Equals(_deliveryPriceText, value, StringComparison.Ordinal)) return;
                _deliveryPriceText = value;
                RaisePropertyChanged();
            }
        }

        public string OldDeliveryPrice
        {
            get => _oldDeliveryPrice;
            private set
            {
                if (string.Equals(_oldDeliveryPrice, value, StringComparison.Ordinal)) return;
                _oldDeliveryPrice = value;
                RaisePropertyChanged();
            }
        }

        public bool IsOldDeliveryPriceVisible
        {
            get => _isOldDeliveryPriceVisible;
            private set
            {
                if (_isOldDeliveryPriceVisible == value) return;
                _isOldDeliveryPriceVisible = value;
                RaisePropertyChanged();
            }
        }

        public string TotalOrderPrice
        {
            get => _totalOrderPrice;
            private set
            {
                if (string.Equals(_totalOrderPrice, value, StringComparison.Ordinal)) return;
                _totalOrderPrice = value;
                RaisePropertyChanged();
            }
        }

        public string TotalPrice
        {
            get => _totalPrice;
            private set
            {
                if (string.Equals(_totalPrice, value, StringComparison.Ordinal)) return;
                _totalPrice = value;
                RaisePropertyChanged();
            }
        }

        public string PaymentButtonText
        {
            get => _paymentButtonText;
            private set
            {
                if (string.Equals(_paymentButtonText, value, StringComparison.Ordinal)) return;
                _paymentButtonText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Commit reads this flag. When it is true, the typed email is saved to the profile before
        /// the order is sent.
        /// </summary>
        public bool IsSaveNewEmail
        {
            get => _isSaveNewEmail;
            set
            {
                if (_isSaveNewEmail == value) return;
                _isSaveNewEmail = value;
                RaisePropertyChanged();
            }
        }

        public bool IsSaveNewEmailVisible
        {
            get => _isSaveNewEmailVisible;
            private set
            {
                if (_isSaveNewEmailVisible == value) return;
                _isSaveNewEmailVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// UpdateBonuses sets this when either the promocode block or the points block is enabled.
        /// </summary>
        public bool BonusesEnabled
        {
            get => _bonusesEnabled;
            private set
            {
                if (_bonusesEnabled == value) return;
                _bonusesEnabled = value;
                RaisePropertyChanged();
            }
        }

        public string BonusesTitle { get; } = "Дополнительная выгода";

        public bool OnlyOneMechanicInformerVisible
        {
            get => _onlyOneMechanicInformerVisible;
            private set
            {
                if (_onlyOneMechanicInformerVisible == value) return;
                _onlyOneMechanicInformerVisible = value;
                RaisePropertyChanged();
            }
        }

        public LinkedText OnlyOneMechanicInformer
        {
            get => _onlyOneMechanicInformer;
            private set
            {
                if (Equals(_onlyOneMechanicInformer, value)) return;
                _onlyOneMechanicInformer = value;
                RaisePropertyChanged();
            }
        }

        public AccordionElementState PromocodeState
        {
            get => _promocodeState;
            private set
            {
                if (_promocodeState == value) return;

                // A promocode and points cannot be active together. Activating the promocode
                // removes the points first.
                if (value == AccordionElementState.Active && _pointsPaymentState == AccordionElementState.Active)
                {
                    // OnPointsPaymentRemove sets points to Inactive, resets the value to the
                    // maximum and recalculates the totals.
                    OnPointsPaymentRemove();
                }

                // Leaving the Active state clears the code. If a promocode discount had been
                // applied, the data is reloaded so the prices no longer include it.
                if (value != AccordionElementState.Active)
                {
                    var hasPromocodeDiscount = HasPromocodeDiscount;
                    PromocodeResetState();

                    if (hasPromocodeDiscount)
                    {
                        // The reload starts before the new state is stored, but
                        // PromocodeResetState has already emptied PromocodeValue, so the request
                        // carries no code in either case.
                        LoadData(true).SafeFireAndForget();
                    }
                }

                // The state is stored only after the side effects, so while they run, other code
                // still sees the previous state.
                _promocodeState = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Each assignment triggers OnPromcodeChanged through the subscription in Start, which
        /// clears the confirmation. SetupPromocodesAndDiscounts therefore sets the value first and
        /// the confirmation flags after it.
        /// </summary>
        public string PromocodeValue
        {
            get => _promocodeValue;
            private set
            {
                if (string.Equals(_promocodeValue, value, StringComparison.Ordinal)) return;
                _promocodeValue = value;
                RaisePropertyChanged();
            }
        }

        public string PromocodeInfo
        {
            get => _promocodeInfo;
            private set
            {
                if (string.Equals(_promocodeInfo, value, StringComparison.Ordinal)) return;
                _promocodeInfo = value;
                RaisePropertyChanged();
            }
        }

        public bool PromocodeEntered
        {
            get => _promocodeEntered;
            private set
            {
                if (_promocodeEntered == value) return;
                _promocodeEntered = value;
                RaisePropertyChanged();
            }
        }

        public bool PromocodeError
        {
            get => _promocodeError;
            private set
            {
                if (_promocodeError == value) return;
                _promocodeError = value;
                RaisePropertyChanged();
            }
        }

        public bool PromocodeChanged
        {
            get => _promocodeChanged;
            private set
            {
                if (_promocodeChanged == value) return;
                _promocodeChanged = value;
                RaisePropertyChanged();
            }
        }

        public string PromocodeErrorMessage
        {
            get => _promocodeErrorMessage;
            private set
            {
                if (string.Equals(_promocodeErrorMessage, value, StringComparison.Ordinal)) return;
                _promocodeErrorMessage = value;
                RaisePropertyChanged();
            }
        }

        public string PromocodeErrorLink
        {
            get => _promocodeErrorLink;
            private set
            {
                if (string.Equals(_promocodeErrorLink, value, StringComparison.Ordinal)) return;
                _promocodeErrorLink = value;
                RaisePropertyChanged();
            }
        }

        public AccordionElementState PointsPaymentState
        {
            get => _pointsPaymentState;
            private set
            {
                if (_pointsPaymentState == value) return;

                // This mirrors the rule in PromocodeState: activating points removes an active
                // promocode.
                if (value == AccordionElementState.Active && _promocodeState == AccordionElementState.Active)
                {
                    // OnPromocodeRemoveClicked makes the promocode Inactive. If a promocode
                    // discount was applied, that also starts a reload.
                    OnPromocodeRemoveClicked();
                }

                // This setter does not recalculate the totals. Callers such as OnPointsPaymentAdd
                // and OnPointsPaymentRemove call UpdateTotalPrice themselves.
                _pointsPaymentState = value;
                RaisePropertyChanged();
            }
        }

        public int PointsPaymentMaxValue
        {
            get => _pointsPaymentMaxValue;
            private set
            {
                if (_pointsPaymentMaxValue == value) return;
                _pointsPaymentMaxValue = value;
                RaisePropertyChanged();
            }
        }

        public int PointsPaymentMinValue
        {
            get => _pointsPaymentMinValue;
            private set
            {
                if (_pointsPaymentMinValue == value) return;
                _pointsPaymentMinValue = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The setter does not clamp. SetPointsPaymentValue clamps to the allowed range, and Commit
        /// clamps again before sending.
        /// </summary>
        public int PointsPaymentValue
        {
            get => _pointsPaymentValue;
            set
            {
                if (_pointsPaymentValue == value) return;
                _pointsPaymentValue = value;
                RaisePropertyChanged();
                // Every change recalculates the totals. While points are active, the change is
                // also sent to analytics, sampled at most once every 15 seconds.
                UpdateTotalPrice();

                if (_pointsPaymentState == AccordionElementState.Active)
                {
                    _reportPointsUsedSubject.OnNext(Unit.Default);
                }
            }
        }

        public string PointsPaymentTitle { get; } = "Списание баллов";

        public string PointsAvailableText
        {
            get => _pointsAvailableText;
            private set
            {
                if (string.Equals(_pointsAvailableText, value, StringComparison.Ordinal)) return;
                _pointsAvailableText = value;
                RaisePropertyChanged();
            }
        }

        public string PointsBurnableText
        {
            get => _pointsBurnableText;
            set
            {
                if (string.Equals(_pointsBurnableText, value, StringComparison.Ordinal)) return;
                _pointsBurnableText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// OnPointsPaymentInfoClick opens the informer only when this text is not null.
        /// </summary>
        public LinkedText? PointsPaymentAdultText
        {
            get => _pointsPaymentAdultText;
            private set
            {
                if (Equals(_pointsPaymentAdultText, value)) return;
                _pointsPaymentAdultText = value;
                RaisePropertyChanged();
            }
        }

        public LinkedText? NoPointsText
        {
            get => _noPointsText;
            private set
            {
                if (Equals(_noPointsText, value)) return;
                _noPointsText = value;
                RaisePropertyChanged();
            }
        }

        public LinkedText? PointsNotAvailableText
        {
            get => _pointsNotAvailableText;
            private set
            {
                if (Equals(_pointsNotAvailableText, value)) return;
                _pointsNotAvailableText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A null value is stored as an empty string, so the later checks can assume a non-null
        /// email.
        /// </summary>
        public string Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal)) return;
                _email = value ?? string.Empty;
                RaisePropertyChanged();

                // The "save new e-mail" option appears only for the user's own order when the
                // email differs from the profile email. Hiding it also clears the choice.
                IsSaveNewEmailVisible =
                    !CustomRecipient &&
                    !string.IsNullOrEmpty(_email) &&
                    _email != _profileEmail;

                // Hiding the option also clears the saved choice, so Commit never saves an email
                // the user can no longer see the option for.
                if (IsSaveNewEmailVisible == false) IsSaveNewEmail = false;

                RaisePropertyChanged(nameof(IsEmailValid));
                RaisePropertyChanged(nameof(PaymentButtonEnabled));

                // Validates on every change, so EmailError follows the typing. OnEmailFocus clears
                // the error when the field gains focus.
                ValidateEmail();
            }
        }

        public string EmailError
        {
            get => _emailError;
            private set
            {
                if (string.Equals(_emailError, value, StringComparison.Ordinal)) return;
                _emailError = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A whitespace-only email counts as invalid here, because IsNullOrWhiteSpace is checked
        /// before the format check.
        /// </summary>
        public bool IsEmailValid => !string.IsNullOrWhiteSpace(Email) && AuthValidationHelper.IsValidEmail(Email);

        #region Payment Button

        /// <summary>
        /// The checks are required in this order: a valid email; for a custom recipient, a valid
        /// name and a filled phone; a valid delivery; and a selected payment method. The getter
        /// logs every evaluation and can set DeliveryError through IsDeliveryValid.
        /// </summary>
        public bool PaymentButtonEnabled
        {
            // Email, Name, Phone and SelectedDeliveryDate go into the log as plain text together
            // with their flags, on every read of this property.
            get
            {
                this._logService.LogInfo("PaymentButtonEnabled",
                    $"IsEmailValid = {IsEmailValid}({Email}) " +
                    $"IsNameValid = {IsNameValid}({Name}) " +
                    $"IsPhoneFilled = {IsPhoneFilled}({Phone}) " +
                    $"IsDeliveryValid = {IsDeliveryValid}({SelectedDeliveryDate}) " +
                    $"IsPaymentMethodSelected = {IsPaymentMethodSelected}",
                    LogType.UserAction,
                    SystemType.ECom);

                if (IsEmailValid)
                {
                    if (!CustomRecipient || IsNameValid)
                    {
                        // The condition comes down to "not a custom recipient, or the phone is
                        // filled". The profile phone itself is never checked.
                        if (!CustomRecipient || CustomRecipient && IsPhoneFilled)
                        {
                            if (IsDeliveryValid)
                            {
                                return IsPaymentMethodSelected;
                            }
                        }
                    }
                }

                return false;
            }
        }

        #endregion

        public ReceivingMethod ReceivingMethod => _ecomContext.ReceivingMethod;

        /// <summary>
        /// Every navigation stream is exposed in its debounced form, and views subscribe to these
        /// properties rather than to the raw subjects.
        /// </summary>
        public IObservable<DeliveryDateTimeViewModel.Parameter> SelectDeliveryCommand =>
            _selectDeliveryCommand.Debounce();

        public IObservable<CheckoutWebViewModel.Parameter> GoToPaymentCommand => _paymentCommand.Debounce();
        public IObservable<CheckoutSuccessViewModel.Parameter> SuccessfulPaymentCommand =>
            _successfulPaymentSubject.Debounce();
        public IObservable<InfoPageViewModel.Parameter> OpenInfoPageCommand => _onOpenInfoPage.Debounce();
        
        /// <summary>
        /// Does nothing when the screen was opened without delivery weight data.
        /// </summary>
        public void OnDeliveryInfoClicked()
        {
            var param = _parameter.DeliveryWeightViewModelParameter;
            
            if (param != null)
                OpenDeliveryInfoCommand.Trigger(param);
        }

        public IObservable<Unit> PopToRootCommand => _popToRootCommand.Debounce();
        public IObservable<Unit> PopBackCommand => _goBackCommand.Debounce();
        public IObservable<Unit> CommitErrorCommand => _onCommitError.Debounce();
        public IObservable<CarFormViewModel.Parameter> OpenAddCarCommand => _onAddCar.Debounce();
        public IObservable<Unit> OpenSelectCarCommand => _onSelectCar.Debounce();

        public IObservable<CheckoutPointsPaymentInformerViewModel.Parameter>
            OpenPointsInformerCommand
                => _onOpenPointsInformer.Debounce();

        /// <summary>
        /// Sets up the commit pipeline and the property subscriptions before LoadData is awaited.
        /// LoadData changes PromocodeValue and CustomRecipient, and the handlers must already be
        /// listening then.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();

            // PerformDebouncingTask runs Commit from pay taps, so quick repeated taps do not each
            // submit an order.
            _commitSubject
                .PerformDebouncingTask(Commit)
                .Subscribe()
                .AddTo(CloseDisposable);

            // Analytics event for opening the screen. It runs before any data is loaded.
            AppAnalytics.Ecom.OpenCheckoutScreen();

            // StartWith fills in the profile recipient data straight away for the initial value,
            // before any change happens.
            this.OnPropertyChanges(x => x.CustomRecipient).ObserveOn(MainThread.Scheduler).StartWith(CustomRecipient)
                .Subscribe(OnCustomRecipientChanged).AddTo(CloseDisposable);
            // This subscription has no StartWith, so the analytics event fires only on real
            // toggles of the checkbox, not for the initial value.
            this.OnPropertyChanges(x => x.CustomRecipient).ObserveOn(MainThread.Scheduler)
                .Subscribe(_ => AppAnalytics.Firebase.ButtonClick("checkout_tap_on_checkbox_not_me"))
                .AddTo(CloseDisposable);
            // The PromocodeValue subscription has no ObserveOn, unlike the recipient and car
            // subscriptions.
            this.OnPropertyChanges(x => x.PromocodeValue).Subscribe(_ =>
            {
                OnPromcodeChanged();
            }).AddTo(CloseDisposable);

            // A change to the car list redraws the car block on the main thread. UpdateCarView
            // returns at once unless the method is car pickup.
            _carsRepository.Cars.CollectionChangedAsObservable().ObserveOn(MainThread.Scheduler).Subscribe(_ =>
            {
                UpdateCarView();
            }).AddTo(CloseDisposable);
            PromocodeErrorCommand.Subscribe(_ =>
            {
                OnPromocodeErrorCommand();
            }).AddTo(CloseDisposable);
            PromocodeCancelCommand.Subscribe(_ =>
            {
                OnPromocodeCancelCommand();
            }).AddTo(CloseDisposable);

            // Loading comes last in Start. The first OnResumed then skips its own reload because
            // _firstStart is still true.
            await LoadData();
        }

        /// <summary>
        /// Reloads keep the chosen slot by passing saveCurrentDateTime as true.
        /// </summary>
        public override async Task OnResumed()
        {
            await base.OnResumed();

            // The first resume comes right after Start, which has already loaded the data. Later
            // resumes reload and keep the chosen slot.
            if (!_firstStart)
            {
                await LoadData(true);
            }

            _logService.LogInfo(nameof(CheckoutViewModel), "Открыт экран checkout",
                LogType.UserAction,
                SystemType.MobileApp);

            _firstStart = false;
        }

        /// <summary>
        /// Switching back to "me" reloads the name, phone and email from the profile and remembers
        /// the profile email, which is used to compare against edits.
        /// </summary>
        private void OnCustomRecipientChanged(bool custom)
        {
            // Nothing is done when switching to a custom recipient. The custom fields keep what
            // was typed into them.
            if (!custom)
            {
                var profile = _userContext.Profile;
                Name = profile.FirstName;
                Phone = profile.Phone ?? string.Empty;
                // Stored before Email is assigned, so the Email setter compares against the fresh
                // profile email and hides the "save new e-mail" option.
                _profileEmail = profile.Email ?? string.Empty;
                Email = profile.Email ?? string.Empty;
                
                // Runs again because the Email setter returns early when the value is unchanged,
                // and the error state would then stay as it was.
                ValidateEmail();
            }
        }

        /// <summary>
        /// Analytics events fire on every tap. The order itself goes through _commitSubject, where
        /// repeated taps are debounced.
        /// </summary>
        public void OnPaymentClicked()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_pay");
            AppAnalytics.AppMetrica.TrackEvent("checkout1ScreenButtonPay");
            _commitSubject.OnNext(Unit.Default);
        }

        public void OnSelectDeliveryClicked()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_date");
            if (_selectedDateTime != null)
            {
                // The picker's selection flags are synced to the current choice before it opens,
                // so the chosen day and slot appear selected.
                _dates.ForEach(d =>
                {
                    // Dates are compared as strings, so the picker highlights the matching day
                    // only when the Date texts are the same.
                    d.IsSelected = d.Date == _selectedDateTime.Day.Date;
                    if (!d.IsSelected)
                    {
                        d.Times.ForEach(x => x.IsSelected = false);
                    }
                    else
                    {
                        d.Times.ForEach(x => x.IsSelected = x.SlotId == _selectedDateTime.Time.SlotId);
                    }
                });
            }

            // The picker gets the same DeliveryDateItemViewModel instances, so the flags set above
            // are what it shows as selected.
            _selectDeliveryCommand.OnNext(new DeliveryDateTimeViewModel.Parameter(_dates));
        }

        public void OnDateTimeSelected(SelectedDateTime selectedDateTime)
        {
            // Called for a picked slot and internally for the nearest slot or an existing order's
            // slot. The text written below is what delivery validation checks.
            _selectedDateTime = selectedDateTime;
            SelectedDeliveryDate = $"{selectedDateTime.Day.DayOfMonth} {selectedDateTime.Time.TimeRange}";
        }

        /// <summary>
        /// An empty code is ignored. Otherwise the reload sends the code, because the accordion is
        /// Active.
        /// </summary>
        public void OnPromocodeOkClicked()
        {
            if (string.IsNullOrEmpty(PromocodeValue))
            {
                return;
            }

            // The code is sent only while PromocodeState is Active. OnPromocodeAdd is what makes
            // it Active.
            LoadData(true).SafeFireAndForget();
        }

        public void UpdateCar(Car car)
        {
            // The next UpdateCarView shows this car instead of the repository's default or first
            // car.
            _selectedDefaultCar = car;

            UpdateCarView();
        }

        /// <summary>
        /// Taps on inactive methods are ignored. The selection is exclusive.
        /// </summary>
        public void OnPaymentMethodSelected(PaymentMethodItemViewModel paymentMethodItemViewModel)
        {
            if (!paymentMethodItemViewModel.IsActive)
            {
                return;
            }

            // Clearing every item before selecting one keeps at most one method selected at a
            // time.
            foreach (var item in PaymentMethodItemViewModels)
                item.IsSelected = false;

            paymentMethodItemViewModel.IsSelected = true;

            IsPaymentMethodSelected = true;
            // The button text depends on the selected method's type and on points, so it is
            // rebuilt after every selection.
            RefreshButtonText();
        }

        /// <summary>
        /// Repeats the operation that failed last: either loading the data or committing the order.
        /// </summary>
        public void Retry()
        {
            // With no failure recorded, _retryAction keeps its default, GetData, so Retry reloads
            // the data.
            switch (_retryAction)
            {
                case RetryAction.GetData:
                    LoadData().SafeFireAndForget();
                    break;
                case RetryAction.Commit:
                    Commit().SafeFireAndForget();
                    break;
            }
        }

        /// <summary>
        /// Reloads checkout data from the service and rebuilds the whole screen from it. With
        /// saveCurrentDateTime true, a slot the user already chose is kept if it is still offered;
        /// otherwise an existing order's slot or the nearest slot is chosen. Every failure path
        /// ends in VisualState.Error with _retryAction set to GetData, so Retry() calls this method
        /// again.
        /// </summary>
        private async Task LoadData(bool saveCurrentDateTime = false)
        {
            // Set only when the fallback request without a code is used. UpdateBonuses receives it
            // so the error can be shown beside the promocode field.
            CheckoutNoDataError? errorPromocode = null;
            // The whole load runs in InProgress. The error-products path returns early without
            // leaving this state.
            State = VisualState.InProgress;

            // Maps the receiving method to the service's method id. RegionDefault and any other
            // value fall back to 1, the same id as Delivery.
            var methodId = _ecomContext.ReceivingMethod switch
            {
                ReceivingMethod.Delivery => 1,
                Pickup => 2,
                CarPickup => 3,
                ExpressDelivery => 4,

                _ => 1,
            };

            // The promocode is sent only while its accordion is Active. In any other state an
            // empty string is sent, so the server prices the cart without a code.
            var checkout =
                await _checkoutService.GetData(new CheckoutDataRequest(methodId,
                    PromocodeState == AccordionElementState.Active ? PromocodeValue : string.Empty));

            // Deconstructs the Result into the success flag, the unused failure flag, the value
            // and the error.
            var (isSuccess, _, data, error) = checkout;

            if (!isSuccess || data == null)
            {
                // If an active promocode made the request fail with CheckoutNoDataError, the data
                // is fetched again without the code. The screen can then still load, and the saved
                // error is shown later beside the promocode field.
                if (PromocodeState == AccordionElementState.Active &&
                    error is CheckoutNoDataError noDataError)
                {
                    errorPromocode = noDataError;
                    var emptyCheckout =
                        await _checkoutService.GetData(new CheckoutDataRequest(methodId, string.Empty));

                    (isSuccess, _, data, error) = emptyCheckout;
                    // Only isSuccess is checked after the second request. A success that carries
                    // null data passes on to the next steps.
                    if (!isSuccess)
                    {
                        _retryAction = RetryAction.GetData;
                        // This path translates the error of the second request, the one sent
                        // without a code.
                        var (title, message) = _errorTranslator.Translate(error);
                        ErrorTitle = title;
                        ErrorMessage = message;
                        State = VisualState.Error;

                        return;
                    }
                }
                else
                {
                    _retryAction = RetryAction.GetData;
                    var (title, message) = _errorTranslator.Translate(error);
                    ErrorTitle = title;
                    ErrorMessage = message;
                    State = VisualState.Error;

                    return;
                }
            }

            _checkoutData = data;

            // The server reports items it cannot sell. When there are any, the error-products
            // popup opens and loading stops here, so State stays InProgress.
            if ((_checkoutData.Data.SbermarketErrors ?? Array.Empty<SbermarketErrorDto>()).Any())
            {
                ShowErrorProductsList(_checkoutData);
                return;
            }

            // IsAdult is what sends an item into ItemsReserved, so the adult warning matches
            // whether the reserved list is non-empty.
            IsAdultWarningVisible = _cart.Items.Any(c => c.IsAdult);

            var result = _checkoutData.Data;
            var checkoutSummary = _checkoutData.Summary;

            // The returned receive methods must contain the one the user chose. If it is missing,
            // the screen shows the error state, using the translation of the error from the last
            // request.
            var method = result.ReceiveMethods.FirstOrDefault(x => x.MethodId == methodId);
            if (method == null)
            {
                _retryAction = RetryAction.GetData;
                var (title, message) = _errorTranslator.Translate(error);
                ErrorTitle = title;
                ErrorMessage = message;
                State = VisualState.Error;
                return;
            }

            // The context's delivery address is used first. The user address service is asked only
            // when the context has none.
            var defaultAddress = _ecomContext.DeliveryAddress;

            // If the context has no delivery address, the user's current address is requested and
            // its Value is read directly.
            if (defaultAddress == null)
            {
                var result2 = await _userAddressService.CurrentAddress();
                defaultAddress = result2.Value;
            }

            // Delivery methods show the address line. Pickup and car pickup show the active
            // store's address.
            Street = ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod)
                ? defaultAddress.AddressLine
                : _ecomContext.ActiveStore.Address;

            // ProducePayments already yields only visible entries. The list is copied here so
            // selections can be set on it before it replaces the shown collection.
            var paymentMethodItemViewModels = ProducePayments(_checkoutData).Where(x => x.IsVisible).ToList();

            if (ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod))
            {
                // Only the store decides whether "leave at the door" is offered for delivery. The
                // user's DeliveryToDoor choice is kept.
                HasDeliveryToDoor = _ecomContext.ActiveStore.HasDeliveryToDoor;
                var userAddress = result.UserAddresses.FirstOrDefault();

                if (userAddress != null)
                {
                    // Saved porch, floor, flat, intercom and comment replace the fields only when
                    // the server value is not blank. What the user already typed is kept
                    // otherwise.
                    Porch = !string.IsNullOrWhiteSpace(userAddress.Porch) ? userAddress.Porch : Porch;
                    Floor = !string.IsNullOrWhiteSpace(userAddress.Floor) ? userAddress.Floor : Floor;
                    Flat = !string.IsNullOrWhiteSpace(userAddress.Flat) ? userAddress.Flat : Flat;
                    Intercom = !string.IsNullOrWhiteSpace(userAddress.Intercom) ? userAddress.Intercom : Intercom;
                    Comment = !string.IsNullOrWhiteSpace(userAddress.Comment) ? userAddress.Comment : Comment;
                }
            }

            IsDeliveryInfoTitleVisible = ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod);

            // Express delivery shows the store's ExpressDeliveryTime as minutes. Every other
            // method gets the general delivery text.
            DeliveryInfoText = this._ecomContext.ReceivingMethod switch
            {
                ExpressDelivery =>
                    $"У вас выбрана экспресс-доставка.\nДоставим за {_ecomContext.ActiveStore.ExpressDeliveryTime} минут",
                _ => "Доставим заказ в удобное \r\nдля вас время. Изменить способ получения можно в корзине",
            };
            
            // The previous payment choice is carried over by Name into the rebuilt list. It is
            // restored only if that method is still active and visible.
            var selectedPaymentMethod = PaymentMethodItemViewModels.FirstOrDefault(m => m.IsSelected);

            if (selectedPaymentMethod != null)
            {
                paymentMethodItemViewModels.ForEach(m =>
                    m.IsSelected = m.IsActive && m.IsVisible && selectedPaymentMethod.Name == m.Name);
            }

            // The shown collection is refilled in place, which keeps bindings to it working.
            PaymentMethodItemViewModels.ReplaceRange(paymentMethodItemViewModels);

            // When no method is active, an alert asks the user to pick another store. Loading
            // still continues.
            if (PaymentMethodItemViewModels.All(x => !x.IsActive))
            {
                // The alert uses an empty title, and loading goes on, so the screen still appears
                // with every method inactive.
                this._infoMessageService.ShowAlert(string.Empty,
                    "В данном магазине нет доступных методов оплаты. Выберите другой магазин.",
                    new AlertButton()
                    {
                        Title = "ОК"
                    });
            }

            // When exactly one method is active, it is selected automatically, so the pay button
            // does not wait for a tap.
            if (PaymentMethodItemViewModels.Count(x => x.IsActive) == 1)
            {
                // Only the automatic case sets the flag here. A selection carried over from the
                // previous list relies on IsPaymentMethodSelected already being true.
                PaymentMethodItemViewModels.First(x => x.IsActive).IsSelected = true;
                IsPaymentMethodSelected = true;
            }

            // ReplaceRange clears the replacement list, which can reset the selection. The
            // selected item is therefore read before the list is replaced and set back afterwards.
            var selectedReplacementItem = ReplacementsViewModel.SelectedItem;
            // The list is rebuilt from the active store on every load, so replacement options
            // follow the store.
            ReplacementsViewModel.ReplacementItemViewModels.ReplaceRange(_ecomContext.ActiveStore.Replacements
                .Select(x => new ReplacementItemViewModel(x)));
            ReplacementsViewModel.SelectedItem = selectedReplacementItem;

            // With no address, Commit's delivery branches cannot be taken and the order is built
            // by the pickup branch.
            _defaultAddress = defaultAddress != null
                ? AddressMapper.ToUserAddress(defaultAddress)
                : null;

            // IsDelivery decides whether the delivery dates or the pickup dates of the matching
            // receive method are used.
            _dates = CheckoutDeliveryMapper.Map(ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod)
                ? method.DeliveryInfo.Dates
                : method.PickupInfo.Dates);

            // The slot is resolved in this order: the current selection if it is still offered
            // during a reload, then the existing order's slot, then the nearest slot.
            if (saveCurrentDateTime && IsSelectedDateTimeExists(_selectedDateTime, _dates))
            {
                // The kept slot's text is already right. Only the nearest-slot warning is
                // recomputed for the new dates.
                this.RaisePropertyChanged(nameof(NearestTimeslotWarningText));
                this.RaisePropertyChanged(nameof(IsNearestTimeslotWarningVisible));
            }
            else if (_checkoutData.Data.ExistingOrder != null)
            {
                // An existing order can switch on custom-recipient mode and bring back its slot
                // and pickup comment.
                SetExistingOrderData(_checkoutData.Data.ExistingOrder);
            }
            else
            {
                SetNearestDateTime();
            }

            // Re-applies the custom name so that IsNameValid and CustomNameError match the current
            // CustomRecipient value.
            SetCustomName(_customName);

            // The label names the non-adult products when there are any and the reserve otherwise.
            // Both show the cart's total quantity.
            TotalItemsPriceText = Items.Any()
                ? $"Товары ({this._cart.TotalItemsQty})"
                : $"Резерв ({this._cart.TotalItemsQty})";
            // Total item price is the non-adult sum plus the adult (reserved) sum, with a missing
            // part counted as 0. For example, 1200 plus 300 gives 1500.
            _totalItemsPriceValue =
                (checkoutSummary.NonAdultItemsPrice?.Value ?? 0) + (checkoutSummary.AdultItemsPrice?.Value ?? 0);
            // Holds the non-adult part alone. TotalInCartOrderPrice shows it in the expandable
            // breakdown.
            _totalCartItemsPriceValue = checkoutSummary.NonAdultItemsPrice?.Value ?? 0;
            _totalReservedItemsPriceValue = checkoutSummary.AdultItemsPrice?.Value ?? 0;
            // Both discounts are computed before HasDiscount is read on the next line.
            _totalDiscountValue = GetTotalDiscountValue(checkoutSummary);
            _promocodeDiscountValue = GetPromocodeDiscountValue(checkoutSummary);
            // When there is a discount, the item count text becomes a single space, so the count
            // does not appear twice next to the discount rows.
            TotalItemsCountText = HasDiscount ? " " : $"({this._cart.TotalItemsQty})";

            if (this._ecomContext.ReceivingMethod == Pickup || this._ecomContext.ReceivingMethod == CarPickup)
            {
                // Pickup and car pickup always show free delivery, whatever the summary's delivery
                // price is.
                DeliveryPrice = "Бесплатно";
                HasDeliveryToDoor = false;
            }
            else
            {
                // A missing delivery price is not treated as free. isFree is false when
                // DeliveryPrice is null, and then the formatting below shows it as 0.
                var isFree = checkoutSummary.DeliveryPrice?.Value == 0;
                // For example, a delivery price of 0 shows the free text, and 250 is shown as
                // currency with the culture's default decimals.
                DeliveryPrice = isFree
                    ? "Бесплатно"
                    : $"{(checkoutSummary.DeliveryPrice?.Value ?? 0):C}";

                // The delivery info icon appears only for a delivery that is not free and whose
                // over-price is not zero. A null parameter compares unequal to zero, so the icon
                // is also shown when the parameter is null.
                IsDeliveryInfoIconVisible = ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod) &&
                                            !isFree && _parameter.DeliveryWeightViewModelParameter?.DeliveryOverPrice !=
                                            decimal.Zero;
            }

            if (this._ecomContext.ReceivingMethod == CarPickup)
            {
                // Refreshes the car list from the repository. The collection change subscription
                // from Start then updates the car block.
                await _carsRepository.GetCars(true);
            }

            // These values feed Commit's Receive.Id and UpdateTotalPrice, so they must be set
            // before the totals are computed.
            _receiveMethodId = method.Id;
            // A missing price or delivery price is counted as 0, so the totals never use a null
            // value.
            _summaryPrice = checkoutSummary.Price?.Value ?? 0;
            _deliveryPrice = checkoutSummary.DeliveryPrice?.Value ?? 0;

            // Refreshed here for the new payment list. UpdateTotalPrice refreshes it again after
            // the points state is known.
            RefreshButtonText();

            // These properties are computed from fields rather than set through setters, so their
            // change notifications are raised here.
            this.RaisePropertyChanged(nameof(TotalItemsPrice));
            this.RaisePropertyChanged(nameof(HasDiscount));
            this.RaisePropertyChanged(nameof(TotalDiscount));
            this.RaisePropertyChanged(nameof(HasPromocodeDiscount));
            this.RaisePropertyChanged(nameof(PromocodeDiscount));
            this.RaisePropertyChanged(nameof(PaymentButtonText));
            this.RaisePropertyChanged(nameof(TotalInCartOrderPrice));
            this.RaisePropertyChanged(nameof(TotalReservedOrderPrice));
            this.RaisePropertyChanged(nameof(ExpandableHidden));

            // Bonuses are set up after the totals, and the promocode error from the fallback
            // request is passed along. UpdateTotalPrice runs after this because UpdateBonuses can
            // change the points state and value.
            await UpdateBonuses(_checkoutData, errorPromocode);
            // A failed city lookup or an unknown city leaves IsInLoyalty at its previous value.
            await ShowChangeInLoyaltyRegion();

            UpdateTotalPrice();

            // Reached only after every step above succeeded. The screen then leaves InProgress.
            State = VisualState.Default;
        }


        /// <summary>
        /// Collects every product id listed in the server errors and opens a popup showing the
        /// matching cart items. Items that are not in the cart are skipped.
        /// </summary>
        private void ShowErrorProductsList(CheckoutDto checkoutDto)
        {
            // Collects the ids from every error entry. Duplicates do not matter, because the ids
            // are only used in a Contains check.
            var fullListOfGimaIds = new List<string>();
            (checkoutDto.Data.SbermarketErrors ?? Array.Empty<SbermarketErrorDto>()).ForEach(y =>
            {
                // Error entries with no Data add no ids.
                var list = y.Data?.ToList();
                if (list != null)
                {
                    fullListOfGimaIds.AddRange(list);
                }
            });

            var errorProducts = _cart.Items.Where(x => fullListOfGimaIds.Contains(x.GimaId))
                .Select(x =>
                {
                    // A missing image link becomes an empty string, so every product can still be
                    // shown.
                    var imageLink = _ecomImageLinkProvider.BuildLink(x.ImageId) ?? "";
                    return new ErrorProductViewModel(x.GimaId, x.Name, imageLink);
                });

            // ToArray runs the query now, against the cart as it is at this moment.
            OpenErrorProductsPopup.Trigger(new ErrorProductsViewModel.Parameter(errorProducts.ToArray()));
        }

        /// <summary>
        /// The button text shows the amount only for online payment. While points are active, the
        /// points are subtracted from the selected method's sum. For example, 1500 minus 200 points
        /// shows "Оплатить" with 1300.
        /// </summary>
        private void RefreshButtonText()
        {

            // When nothing is selected the type check below fails, and the button shows the
            // place-order text.
            var selectedPaymentMethod = _paymentMethodItemViewModels.FirstOrDefault(item => item.IsSelected);

            if (selectedPaymentMethod?.PaymentType == PaymentType.Online)
            {
                if (_pointsPaymentState == AccordionElementState.Active)
                {
                    // Uses the plain currency format, while the Price text without points uses two
                    // decimals. For example, PriceValue 1500 and 200 points show 1300.
                    PaymentButtonText = $"Оплатить {selectedPaymentMethod.PriceValue - PointsPaymentValue:C}";
                }
                else
                {
                    PaymentButtonText = $"Оплатить {selectedPaymentMethod.Price}";
                }
            }
            else
            {
                // Offline payment, or no selection, shows a text without any amount.
                PaymentButtonText =  "Оформить заказ";
            }
        }

        /// <summary>
        /// Builds one view model per visible payment entry. Only the key equal to the lowercase
        /// name of PaymentType.Offline counts as offline; every other key is treated as online.
        /// </summary>
        private IEnumerable<PaymentMethodItemViewModel> ProducePayments(CheckoutDto checkout)
        {
            // The method is an iterator, so it runs only when the result is enumerated. A null
            // dictionary yields nothing.
            foreach (var payment in checkout.AvailablePayments ?? new Dictionary<string, PaymentMethodDto>())
            {
                if (payment.Value.IsVisible)
                {
                    // For example, the key "offline" is an offline method, and a key such as
                    // "card" is treated as online.
                    var type = payment.Key == PaymentType.Offline.ToString().ToLower()
                        ? PaymentType.Offline
                        : PaymentType.Online;

                    var name = type == PaymentType.Offline ? @"Оплата при получении" : @"Оплата онлайн";

                    // PriceValue keeps the raw sum, which RefreshButtonText uses to subtract
                    // points. Price is the text shown to the user.
                    yield return new PaymentMethodItemViewModel()
                    {
                        PaymentMethodDto = payment.Value,
                        PaymentType = type,
                        Name = name,
                        Quantity = payment.Value.ItemsCount,
                        Price = $"{payment.Value.Sum:C2}",
                        PriceValue = payment.Value.Sum,
                        IsActive = payment.Value.IsActive,
                        IsVisible = payment.Value.IsVisible
                    };
                }
            }
        }

        /// <summary>
        /// Updates each method's displayed price to its sum minus the points in use, or to the
        /// plain sum when points are not active.
        /// </summary>
        private void UpdatePaymentMethodsPrices()
        {
            foreach (var paymentMethodItemViewModel in PaymentMethodItemViewModels)
            {
                if (_pointsPaymentState == AccordionElementState.Active)
                {
                    // Works from PaymentMethodDto.Sum, so applying points more than once does not
                    // lower the price more than once. PriceValue stays unchanged.
                    paymentMethodItemViewModel.Price = $"{paymentMethodItemViewModel.PaymentMethodDto.Sum - PointsPaymentValue:C}";
                }
                else
                {
                    paymentMethodItemViewModel.Price = $"{paymentMethodItemViewModel.PaymentMethodDto.Sum:C}";
                }
            }
        }

        /// <summary>
        /// Focus clears the error so it does not show while the user types. Leaving the field
        /// validates it again.
        /// </summary>
        public void OnEmailFocus(bool isFocused)
        {
            if (isFocused)
            {
                DropEmailErrorState();
            }
            else
            {
                ValidateEmail();
            }
        }

        private void DropEmailErrorState()
        {
            EmailError = string.Empty;
        }

        /// <summary>
        /// Submits the order. If the form is not valid, it shows the phone and payment errors,
        /// signals a commit error, and sends nothing.
        /// </summary>
        private async Task Commit()
        {
            // Reading PaymentButtonEnabled also logs the form and can set DeliveryError through
            // IsDeliveryValid.
            if (!PaymentButtonEnabled)
            {
                // Recomputed so the phone and payment errors show even if the user never touched
                // those fields.
                CustomPhoneError = string.IsNullOrWhiteSpace(_customPhone)
                    ? FieldRequiredText
                    : !_isPhoneFilled
                        ? FieldNotFilledText
                        : string.Empty;
                PaymentMethodError = _isPaymentMethodSelected ? string.Empty : PaymentMethodRequiredText;
                // The view can react to the failed attempt, for example by scrolling to an error.
                // No request is sent.
                _onCommitError.OnNext(Unit.Default);
                return;
            }

            // The state stays InProgress for the profile update and the order request, until a
            // return sets another state.
            State = VisualState.InProgress;

            // The returned value is not assigned, so _email itself stays as it was.
            _email.RemoveOddWhiteSpaceInTheEndIfExists();
            // The new email is written to the profile before the request is sent. If saving fails,
            // the profile email is restored to _profileEmail and the commit stops.
            if (IsSaveNewEmail)
            {
                // The shared profile object is changed before the request, and the value is rolled
                // back if the update fails.
                _userContext.Profile.Email = Email;

                var result = await _profileInteractor.UpdateProfile(_userContext.Profile);

                var (isSuccess, _, _, error) = result;
                if (isSuccess == false)
                {
                    _userContext.Profile.Email = _profileEmail;
                    // A failure with no message text is not reported to the user. The screen just
                    // returns to Default.
                    if (error is { Message: { } } && !string.IsNullOrEmpty(error.Message))
                    {
                        _infoMessageService.ShowSnackbar(error.Message, SnackbarImage.Error);
                        EmailError = error.Message;
                    }

                    State = VisualState.Default;
                    return;
                }

                // After a successful save, the typed email becomes the new profile email for later
                // comparisons.
                _profileEmail = Email;
            }

            var selectedPayment = PaymentMethodItemViewModels.FirstOrDefault(x => x.IsSelected);

            // The form check already required a selected method. If the list was rebuilt in the
            // meantime and nothing is selected, a generic error is shown and Retry reloads the
            // data.
            if (selectedPayment is null)
            {
                var (title, message) = _errorTranslator.Translate(new UnknownError());
                ErrorTitle = title;
                ErrorMessage = message;
                _retryAction = RetryAction.GetData;
                State = VisualState.Error;
                return;
            }

            // The enum name in lower case, for example "online" or "offline", is what the server
            // receives as the payment method.
            var paymentType = selectedPayment.PaymentType.ToString().ToLower();
            var replacementItem = ReplacementsViewModel.SelectedItem;

            // The recipient comes from the custom fields when CustomRecipient is on, and from the
            // profile fields otherwise. The phone is normalised with PhoneHelper.TryFix.
            var checkoutData = new CheckoutCommitDto
            {
                Recipient = new CheckoutRecipient
                {
                    Name = CustomRecipient ? CustomName : Name,
                    Phone = PhoneHelper.TryFix(CustomRecipient ? CustomPhone : Phone)!,
                    Email = Email
                },
                Payment = new CheckoutPayment
                {
                    ReturnUrl = _paymentUrlHelper.ReturnUrl,
                    FailureUrl = _paymentUrlHelper.FailureUrl,
                    PaymentMethod = paymentType
                }
            };

            // The two delivery branches copy the address fields typed on this screen into
            // _defaultAddress before it is sent. Express delivery reads the slot null-tolerantly,
            // because express delivery does not require a slot.
            if (_defaultAddress != null && _ecomContext.ReceivingMethod == ExpressDelivery)
            {
                _defaultAddress.Porch = Porch;
                _defaultAddress.Flat = Flat;
                _defaultAddress.Floor = Floor;
                _defaultAddress.Intercom = Intercom;
                _defaultAddress.Comment = Comment;

                // MethodId is the integer value of the ReceivingMethod enum, not the id chosen by
                // the switch in LoadData.
                checkoutData.Receive = new CheckoutReceive()
                {
                    Id = _receiveMethodId,
                    MethodId = (int)_ecomContext.ReceivingMethod,
                    DeliveryAddress = _defaultAddress,
                    ReplacementMethodId = replacementItem?.Id,
                    DeliveryToDoor = DeliveryToDoor,
                    DeliveryDate = _selectedDateTime?.Day.Date,
                    DeliveryDateTime = _selectedDateTime?.Time.SlotId,
                };
            }
            else if (_defaultAddress != null && _ecomContext.ReceivingMethod == ReceivingMethod.Delivery)
            {
                _defaultAddress.Porch = Porch;
                _defaultAddress.Flat = Flat;
                _defaultAddress.Floor = Floor;
                _defaultAddress.Intercom = Intercom;
                _defaultAddress.Comment = Comment;

                // Unlike the express branch, this branch reads _selectedDateTime directly, so
                // plain delivery needs a slot to have been chosen.
                checkoutData.Receive = new CheckoutReceive
                {
                    Id = _receiveMethodId,
                    MethodId = (int)_ecomContext.ReceivingMethod,
                    DeliveryAddress = _defaultAddress,
                    DeliveryDate = _selectedDateTime.Day.Date,
                    DeliveryDateTime = _selectedDateTime.Time.SlotId,
                    ReplacementMethodId = replacementItem?.Id,
                    DeliveryToDoor = DeliveryToDoor
                };
            }
            else
            {
                // Pickup, car pickup and any delivery without an address go here. The address is
                // cleared, the comment is sent as the pickup comment, and _selectedDateTime is
                // expected to be set.
                _defaultAddress = null;
                // Pickup sends its slot as PickupDate and PickupDateTime, and leaves all delivery
                // fields null.
                checkoutData.Receive = new CheckoutReceive
                {
                    Id = _receiveMethodId,
                    MethodId = (int)_ecomContext.ReceivingMethod,
                    DeliveryAddress = null,
                    DeliveryDate = null,
                    DeliveryDateTime = null,
                    PickupComment = Comment ?? "",
                    PickupDate = _selectedDateTime!.Day.Date,
                    PickupDateTime = _selectedDateTime?.Time.SlotId,
                    ReplacementMethodId = replacementItem?.Id,
                    DeliveryToDoor = DeliveryToDoor
                };
            }

            // The points sent are clamped to the range between the minimum and the maximum, even
            // if the value on screen is outside it.
            if (_pointsPaymentState == AccordionElementState.Active)
            {
                // For example, an on-screen value of 900 with a minimum of 0 and a maximum of 500
                // is sent as 500.
                checkoutData.Receive.UsedPoints =
                    PointsPaymentValue.Clamp(PointsPaymentMinValue, PointsPaymentMaxValue);
            }

            // The code is sent only if it is active, not blank, and was confirmed by the server
            // (PromocodeEntered).
            if (PromocodeState == AccordionElementState.Active &&
                !string.IsNullOrWhiteSpace(PromocodeValue) &&
                PromocodeEntered)
            {
                // Receive is set in every branch above, so it can safely take the code here.
                checkoutData.Receive.Promocode = PromocodeValue;
            }

            // The server result decides which of the success and failure paths below runs.
            var result1 = await _checkoutService.Commit(checkoutData);

            var (success, _, data, error1) = result1;

            if (success)
            {
                // The order ids are passed to both the success screen and the payment web view.
                string[] orderIds = data.OrderIds;
                // Analytics gets the committed order together with the checkout data loaded
                // earlier. The call is not awaited.
                AppAnalytics.MelleliaSdk.CreateOrder(_userContext, checkoutData, _checkoutData)
                    .SafeFireAndForget();
                
                AppAnalytics.Firebase.Checkout(FirebaseCheckoutProgress.CheckoutPay);
                // Offline payment goes straight to the success screen. Online payment needs a
                // payment URL and opens the payment web view.
                if (selectedPayment.PaymentType == PaymentType.Offline)
                {
                    // State returns to Default before the success screen is requested.
                    State = VisualState.Default;
                    _successfulPaymentSubject.OnNext(new CheckoutSuccessViewModel.Parameter(
                        CheckoutSuccessType.PaymentCompleted, orderIds, selectedPayment.PaymentType));
                    return;
                }

                var paymentUrl = data.PaymentUrl;

                // A blank payment URL is treated as a failure. Retry repeats the commit, not the
                // data load.
                if (string.IsNullOrWhiteSpace(paymentUrl))
                {
                    _retryAction = RetryAction.Commit;
                    _logService.LogError(nameof(CheckoutViewModel), "Получен пустой payment URL",
                        LogType.ApiRequest, SystemType.ECom);
                    var (title, message) = _errorTranslator.Translate(new UnknownError());
                    ErrorTitle = title;
                    ErrorMessage = message;
                    State = VisualState.Error;
                    return;
                }

                // After this, control reaches the final State assignment, which sets Default
                // because the request succeeded.
                _paymentCommand.OnNext(_paymentUrlHelper.GetParameter(paymentUrl, orderIds));
            }
            else
            {
                // An address that does not match the store shows an alert that returns the user to
                // the cart. The screen returns to Default with no retry.
                if (error1 is IncorrectAddressError)
                {
                    // The alert's positive button calls PopRootBack, which sends the pop-to-root
                    // command.
                    this._infoMessageService.ShowAlert("Адрес не соответствует выбранному магазину.",
                        "Выберите ближайший магазин на экране корзины и повторите попытку.", new AlertButton()
                        {
                            Title = "Вернуться в корзину",
                            Action = this.PopRootBack,
                            Type = ActionType.Positive,
                        });
                    State = VisualState.Default;
                    return;
                }

                // When the server refuses to take points, the points block is switched to
                // NoComarch, the value is reset to the maximum, and the user can submit again.
                if (error1 is CheckoutNoPointsPayment)
                {
                    // This state is not Active, so the setter does not touch the promocode. The
                    // value reset below leaves the totals without points.
                    PointsPaymentState = AccordionElementState.NoComarch;
                    PointsPaymentValue = PointsPaymentMaxValue;
                    State = VisualState.Default;
                    return;
                }

                // Any other failure shows the translated error, and Retry will repeat the commit.
                _retryAction = RetryAction.Commit;
                var (title, message) = _errorTranslator.Translate(error1);
                ErrorTitle = title;
                ErrorMessage = message;
            }

            // Reached after online success (Default) and after the general failure path (Error).
            State = success
                ? VisualState.Default
                : VisualState.Error;
        }

        /// <summary>
        /// The Tap methods only send analytics button events. They change no screen state.
        /// </summary>
        public void TapOnEntrance()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_entrance");
        }

        public void TapOnFloor()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_floor");
        }

        public void TapOnFlat()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_flat");
        }

        public void TapOnCode()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_code");
        }

        public void TapOnComment()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_comment");
        }

        /// <summary>
        /// These events fire only while the custom-recipient fields are shown.
        /// </summary>
        public void TapOnNotMeName()
        {
            if (CustomRecipient)
            {
                AppAnalytics.Firebase.ButtonClick("checkout_tap_on_not_me_name");
            }
        }

        public void TapOnNotMeTel()
        {
            if (CustomRecipient)
            {
                AppAnalytics.Firebase.ButtonClick("checkout_tap_on_not_me_tel");
            }
        }

        public void TapOnNotMeEmail()
        {
            if (CustomRecipient)
            {
                AppAnalytics.Firebase.ButtonClick("checkout_tap_on_not_me_email");
            }
        }

        public void TapOnPromocode()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_promocode");
        }
        
        public void TapOnUsePoints()
        {
            AppAnalytics.Firebase.ButtonClick("checkout_tap_on_spend_loyality_points");
        }

        /// <summary>
        /// The subscription set up in the constructor turns this into SaveAddressData followed by
        /// the back command.
        /// </summary>
        public void OnBackPressed()
        {
            _onBackPressed.OnNext(Unit.Default);
        }

        /// <summary>
        /// The change notifications let the view refresh the expand controls after the cart or
        /// discounts have changed.
        /// </summary>
        public void OnSwitchIsExpanded()
        {
            if (CanExpand == false)
            {
                IsExpanded = false;
            }
            else
            {
                IsExpanded = !IsExpanded;
            }

            RaisePropertyChanged(nameof(CanExpand));
            RaisePropertyChanged(nameof(HasDiscount));
            RaisePropertyChanged(nameof(ExpandableHidden));
        }

        public void OnDriveCarChange()
        {
            _onSelectCar.OnNext(Unit.Default);
        }

        /// <summary>
        /// A null car asks the form to create a new car rather than edit one.
        /// </summary>
        public void OnDriveCarAdd()
        {
            _onAddCar.OnNext(new CarFormViewModel.Parameter(null));
        }

        /// <summary>
        /// Only an Inactive promocode block can be opened. It then asks the view to focus the
        /// input.
        /// </summary>
        public void OnPromocodeAdd()
        {
            if (PromocodeState == AccordionElementState.Inactive)
            {
                // Activating the promocode through its setter switches points off if they were
                // active.
                PromocodeState = AccordionElementState.Active;
                PromocodeFocusCommand.Trigger();
            }
        }

        /// <summary>
        /// Activating points starts at the maximum available value.
        /// </summary>
        public void OnPointsPaymentAdd()
        {
            if (PointsPaymentState == AccordionElementState.Inactive)
            {
                // The state is changed first, so the setter removes an active promocode. The value
                // is set afterwards, so the change is reported to analytics as points in use.
                PointsPaymentState = AccordionElementState.Active;
                PointsPaymentValue = PointsPaymentMaxValue;
                UpdateTotalPrice();
            }
        }

        /// <summary>
        /// The setter clears the code and reloads the data if a promocode discount had been
        /// applied.
        /// </summary>
        public void OnPromocodeRemoveClicked()
        {
            if (PromocodeState == AccordionElementState.Active)
            {
                PromocodeState = AccordionElementState.Inactive;
            }
        }

        public void OnPointsPaymentRemove()
        {
            // The state becomes Inactive before the value is reset, so the reset is not reported
            // to analytics.
            if (PointsPaymentState == AccordionElementState.Active)
            {
                PointsPaymentState = AccordionElementState.Inactive;
                PointsPaymentValue = PointsPaymentMaxValue;
                UpdateTotalPrice();
            }
        }

        public void OnPointsPaymentInfoClick()
        {
            if (PointsPaymentAdultText != null)
            {
                // The informer gets the whole text and its first highlighted phrase, or an empty
                // string when there is none.
                _onOpenPointsInformer.OnNext(new CheckoutPointsPaymentInformerViewModel.Parameter(
                    PointsPaymentAdultText.Text,
                    PointsPaymentAdultText.Highlights?.FirstOrDefault() ?? ""));
            }
        }

        /// <summary>
        /// Keeps only the digits of the input and clamps the number to the allowed range. For
        /// example, "1 2a5" becomes 125. Input with no digits, or a number too large for int, is
        /// ignored.
        /// </summary>
        public void SetPointsPaymentValue(string value)
        {
            // For example, "1 2a5" keeps the digits "125", and "abc" becomes an empty string,
            // which fails to parse and leaves the value unchanged.
            value = string.Join("", value.Where(c => char.IsDigit(c)));

            if (int.TryParse(value, out var intValue))
            {
                PointsPaymentValue = intValue.Clamp(PointsPaymentMinValue, PointsPaymentMaxValue);
            }
        }

        /// <summary>
        /// UpdateBonuses sets the minimum to 0, so this sets the points in use to zero.
        /// </summary>
        public void ResetPointsPaymentValue()
        {
            PointsPaymentValue = PointsPaymentMinValue;
        }

        private void ValidateEmail()
        {
            // The checks run in a fixed order: blank, then format. The first one that fails
            // decides the message.
            if (string.IsNullOrEmpty(_email))
            {
                EmailError = FieldRequiredText;
                return;
            }

            if (!AuthValidationHelper.IsValidEmail(_email))
            {
                EmailError = "Проверьте формат почты";
                return;
            }

            EmailError = string.Empty;
        }

        /// <summary>
        /// Only the first promocode in the summary is used. An inactive code stops here, so
        /// DiscountItems is not updated. If the summary has no codes but one was typed, an error is
        /// shown.
        /// </summary>
        private void SetupPromocodesAndDiscounts(CheckoutSummary summary, CheckoutNoDataError noDataError)
        {
            // Promocodes in any status other than Active stop the method before DiscountItems is
            // rebuilt, so the previous discount rows stay.
            if (!summary.Promocodes.IsNullOrEmpty())
            {
                var promocode = summary.Promocodes.First();
                if (promocode.Status == PromocodeStatus.Active)
                {
                    // The server's copy of the code replaces the typed text. The flags set after
                    // it mark the code as confirmed.
                    PromocodeValue = promocode.Code;
                    PromocodeError = false;
                    PromocodeEntered = true;
                    PromocodeInfo = promocode.Condition ?? string.Empty;
                    PromocodeChanged = false;

                    AppAnalytics.AppMetrica.PromocodeAttempted(promocode.Code, true);
                }
                else
                {
                    AppAnalytics.AppMetrica.PromocodeAttempted(promocode.Code, false);
                    PromocodeEntered = false;
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(PromocodeValue) == false)
                {
                    // With no saved error, a generic one is built whose message is the error title
                    // text. The link then falls back to its default in ShowPromocodeError.
                    ShowPromocodeError(noDataError ?? new CheckoutNoDataError()
                        { Message = PromocodeErrorTitle });
                    AppAnalytics.AppMetrica.PromocodeAttempted(PromocodeValue, false);
                }

                PromocodeEntered = false;
                // No promocode means there is no discounted delivery price to strike through.
                IsOldDeliveryPriceVisible = false;
            }

            // Each discount's value is formatted as currency with two decimals. A null value
            // becomes an empty text.
            DiscountItems
                .ReplaceRange(summary.Discounts
                    .Select(d => new DiscountItemViewModel(d.Name, d.Value?.ToString("C2") ?? string.Empty)));
        }

        /// <summary>
        /// Used as the alert action for an incorrect address, so the user is taken back to the
        /// cart.
        /// </summary>
        private void PopRootBack()
        {
            _popToRootCommand.OnNext(Unit.Default);
        }

        private void ShowLoyaltyRules()
        {
            _onOpenInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.LoyaltyPolicy)
            {
                TabBarVisible = false
            });
        }

        private void ShowStampsRules()
        {
            _onOpenInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.StampsPolicy)
            {
                TabBarVisible = false
            });
        }

        private async Task ShowChangeInLoyaltyRegion()
        {
            // A failed request leaves IsInLoyalty at its previous value.
            var cities = await _storeService.Cities();
            if (cities.IsFailure)
            {
                return;
            }

            // Regions are matched by FiasId to the active store's city.
            var city = cities.Value.FirstOrDefault(region => region.FiasId == _ecomContext.ActiveStore.City.FiasId);
            if (city == null)
            {
                return;
            }

            IsInLoyalty = city.IsInLoyalty;
        }

        /// <summary>
        /// Adds up the product discounts, excluding those linked to a promocode through DiscountId,
        /// so the promocode amount is not counted twice.
        /// </summary>
        private decimal GetTotalDiscountValue(CheckoutSummary checkoutSummary)
        {
            // Only Product discounts count. Other discount types are left out of the total.
            bool IsProductDiscount(CheckoutDiscountDto discount)
            {
                return discount.Type == CheckoutDiscountType.Product;
            }

            // A discount is left out when any promocode in the summary points to its Id.
            bool IsPromocodeDiscount(CheckoutDiscountDto discount)
            {
                // A promocode with no DiscountId is compared as 0.
                return checkoutSummary.Promocodes.Where(p => p.DiscountId.GetValueOrDefault() == discount.Id).Any();
            }

            var totalProductsDiscount = default(decimal);
            foreach (var discount in checkoutSummary.Discounts)
            {
                if (IsProductDiscount(discount) && !IsPromocodeDiscount(discount))
                {
                    // For example, an unlinked product discount with Change 100 and a linked one
                    // with Change 50 give a total of 100. A null Change adds 0.
                    totalProductsDiscount += discount.Change ?? default;
                }
            }

            return totalProductsDiscount;
        }

        private decimal GetPromocodeDiscountValue(CheckoutSummary checkoutSummary)
        {
            // Adds up the Change of every promocode whatever its status. For example, codes with
            // 100 and null give 100.
            var promocodeDiscount = default(decimal);
            foreach (var p in checkoutSummary.Promocodes)
            {
                promocodeDiscount += p.Change ?? default;
            }

            return promocodeDiscount;
        }

        /// <summary>
        /// If the existing order's recipient differs from the profile in name, phone or email,
        /// custom-recipient mode is switched on and filled in.
        /// </summary>
        private void SetExistingOrderData(CheckoutExistingOrderDto existingOrder)
        {
            if (existingOrder.Recipient is { } recipient)
            {
                // The phone numbers are compared with ComparePhoneNumbers, while names and emails
                // must match exactly. Any difference turns custom-recipient mode on.
                CustomRecipient = Name != recipient.Name
                                  || !Phone.ComparePhoneNumbers(recipient.Phone)
                                  || Email != recipient.Email;
                if (CustomRecipient)
                {
                    CustomName = recipient.Name;
                    CustomPhone = recipient.Phone;
                    // A null recipient email falls back to the profile email, and then to an empty
                    // string.
                    Email = recipient.Email ?? _userContext.Profile?.Email ?? string.Empty;
                }
            }

            if (existingOrder.Receive is { DeliveryAddress: { } receiveAddress })
            {
                // The old slot is reused only when the receiving method and the address string are
                // the same as the current ones. Otherwise the nearest slot is used.
                if (existingOrder.Receive.MethodId != (int)_ecomContext.ReceivingMethod ||
                    receiveAddress.AddressString != (_ecomContext.DeliveryAddress is { } currentAddress
                        ? AddressMapper.ToUserAddress(currentAddress)?.AddressString
                        : null))
                {
                    // The slot of an order made for another method or another address is ignored
                    // in favour of the nearest one.
                    SetNearestDateTime();
                    return;
                }

                // For delivery methods, the order's delivery date and slot are used if they are
                // still offered.
                if (ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod))
                {
                    SelectDateTimeFromExistingOrder(
                        existingOrder.Receive.DeliveryDate,
                        existingOrder.Receive.DeliveryDateTime);
                }

                // Only Pickup brings back the comment and the pickup slot. For car pickup neither
                // branch runs, so no slot is chosen here.
                if (_ecomContext.ReceivingMethod == ReceivingMethod.Pickup)
                {
                    Comment = existingOrder.Receive.PickupComment ?? string.Empty;
                    SelectDateTimeFromExistingOrder(
                        existingOrder.Receive.PickupDate,
                        existingOrder.Receive.PickupDateTime);
                }
            }
            else
            {
                SetNearestDateTime();
            }
        }

        /// <summary>
        /// The old slot is used only if it is still offered and its date parses to a time later
        /// than now. Otherwise the nearest slot is used.
        /// </summary>
        private void SelectDateTimeFromExistingOrder(string existingDate, string timeSlotId)
        {
            var date = _dates?.FirstOrDefault(x => x.Date == existingDate);
            var time = date?.Times.FirstOrDefault(x => x.SlotId == timeSlotId);
            // Dates are parsed with the current culture. A date alone parses as midnight, so a
            // slot dated today is earlier than now and is not reused.
            if (date != null && time != null && DateTime.TryParse(date?.Date ?? "", out var dateResult) &&
                dateResult > DateTime.Now)
            {
                OnDateTimeSelected(new SelectedDateTime(date, time));
            }
            else
            {
                SetNearestDateTime();
            }
        }

        /// <summary>
        /// The nearest slot is the first time of the first date. It is null when there are no dates
        /// or the first date has no times.
        /// </summary>
        private SelectedDateTime? GetNearestDateTime()
        {
            // The first date and its first time are taken as the nearest slot, so the order of the
            // server's data decides which slot that is.
            var date = _dates?.FirstOrDefault();
            var time = date?.Times.FirstOrDefault();
            if (time != null)
            {
                return new SelectedDateTime(date, time);
            }

            return null;
        }

        private void SetNearestDateTime()
        {
            // With no slots at all, the previous selection and its text are left as they were.
            var nearest = GetNearestDateTime();
            if (nearest == null)
            {
                return;
            }

            // The warning is refreshed before the slot is selected, so it reflects the new dates.
            RaisePropertyChanged(nameof(NearestTimeslotWarningText));
            RaisePropertyChanged(nameof(IsNearestTimeslotWarningVisible));
            OnDateTimeSelected(nearest);
        }

        /// <summary>
        /// A slot counts as still offered only when its date, slot id and time range all match an
        /// offered entry.
        /// </summary>
        internal static bool IsSelectedDateTimeExists(SelectedDateTime? slot,
            List<DeliveryDateItemViewModel> inDates) =>
            slot != null && inDates.Where(i => slot.Day.Date == i.Date)
                .SelectMany(i => i.Times)
                .Any(t => slot.Time.SlotId == t.SlotId &&
                          slot.Time.TimeRange == t.TimeRange);

        private void SaveAddressData()
        {
            // The context object itself is changed and then passed back to the context with a
            // notification.
            var deliveryAddress = _ecomContext.DeliveryAddress;
            // RegionDefault also saves the address details, even though IsDelivery might not cover
            // it.
            if (ReceivingMethodExtensions.IsDelivery(_ecomContext.ReceivingMethod) || _ecomContext.ReceivingMethod == ReceivingMethod.RegionDefault)
            {
                // With no delivery address in the context, nothing is saved, but the back command
                // below is still sent.
                if (deliveryAddress != null)
                {
                    deliveryAddress.Porch = Porch;
                    deliveryAddress.Flat = Flat;
                    deliveryAddress.Floor = Floor;
                    deliveryAddress.Intercom = Intercom;
                    deliveryAddress.Comment = Comment ?? "";

                    _ecomContext.UpdateDeliveryAddressWithNotify(deliveryAddress);
                }
            }

            // Sent whether or not anything was saved, so back navigation always goes ahead.
            _goBackCommand.OnNext(Unit.Default);
        }

        private void UpdateCarView()
        {
            if (_ecomContext.ReceivingMethod != CarPickup)
            {
                return;
            }

            // With no cars, only CarAvailable is updated, and the view shows the add-car option.
            CarAvailable = _carsRepository.Cars.Any();

            if (!CarAvailable)
            {
                return;
            }

            if (_selectedDefaultCar != null)
            {
                DriveCarNumber = _selectedDefaultCar.CarNumber;
                // The description joins the car's colour and mark with a single space.
                DriveCarDescription = _selectedDefaultCar.CarColor + " " + _selectedDefaultCar.CarMark;

                return;
            }

            // Priority is the explicitly chosen car, then the default car, then the first car. The
            // list is known to be non-empty at this point.
            var car = _carsRepository.Cars.FirstOrDefault(x => x.IsDefault) ?? _carsRepository.Cars.First();

            DriveCarNumber = car.CarNumber;
            DriveCarDescription = car.CarColor + " " + car.CarMark;
        }

        private decimal GetCartItemsPriceValue(bool shouldFilterReservedItems, bool withDiscount = true)
        {
            // True selects the adult (reserved) items and false the others. For example, quantity
            // 2 at price 100 with old price 120 gives 200, or 240 without discount.
            return this._cart.Items
                .Where(item => item.IsAdult == shouldFilterReservedItems)
                .Sum(item => (decimal)((!withDiscount
                                           ? item.OldPrice ?? item.Price
                                           : item.Price)
                                       * item.Qty));
        }

        /// <summary>
        /// Builds the informer text from the server HTML. The text is the part inside &lt;p&gt;,
        /// with the anchor's label kept in place. That label becomes the tappable link, which opens
        /// the employee or the general loyalty rules.
        /// </summary>
        private LinkedText ExtractLinkedTextBonuses(string html)
        {
            string text;
            string petsLink;
            // With an anchor present, the text is rebuilt from the part before the anchor, the
            // anchor's label and the part after it. The HTML tags are dropped.
            if (html.ContainsIgnoreCase("</a>"))
            {
                text = html.Substring("<p>", "<a href") + html.Substring("\">", "</a>") +
                       html.Substring("</a>", "</p>");
                // The anchor's label is also the highlighted phrase, so tapping it runs the action
                // below.
                petsLink = html.Substring("\">", "</a>");
            }
            else
            {
                text = html.Substring("<p>", "</p>");
                // Without an anchor, an empty link phrase is used, so no part of the text acts as
                // a link.
                petsLink = "";
            }

            return new LinkedText(text, petsLink, () =>
            {
                // Employees get the employee loyalty rules. Everyone else, including a null
                // profile, gets the general rules.
                if (_userContext.Profile?.IsLanmerioEmployee ?? false)
                {
                    _onOpenInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.EmployeesLoyaltyPolicy)
                    {
                        TabBarVisible = false
                    });
                }
                else
                {
                    _onOpenInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.LoyaltyPolicy)
                    {
                        TabBarVisible = false
                    });
                }
            });
        }

        /// <summary>
        /// The order total excludes delivery, and the grand total includes it; points are
        /// subtracted from both when active. For example, with a total of 1700, delivery of 200 and
        /// 100 points, the figures are 1400 and 1600.
        /// </summary>
        private void UpdateTotalPrice()
        {
            // For example, points active with a summary price of 1700, delivery 200 and 100 points
            // give an order total of 1400 and a grand total of 1600.
            if (_pointsPaymentState == AccordionElementState.Active)
            {
                TotalOrderPrice = $"{_summaryPrice - _deliveryPrice - PointsPaymentValue:C}";
                TotalPrice = $"{_summaryPrice - PointsPaymentValue:C}";
            }
            else
            {
                TotalOrderPrice = $"{_summaryPrice - _deliveryPrice:C}";
                TotalPrice = $"{_summaryPrice:C}";
            }

            // The per-method prices and the button text are refreshed from the same points value,
            // so all the sums stay in line.
            UpdatePaymentMethodsPrices();
            RefreshButtonText();
        }

        private void SetCustomName(string value)
        {
            // Called by the CustomName setter and by LoadData.
            _customName = value;

            if (CustomRecipient)
            {
                IsNameValid = AuthValidationHelper.IsValidFirstName(_customName);
            }
            else
            {
                // With CustomRecipient off, a non-blank name is marked invalid. For example,
                // "Anna" then gets the incorrect-format text, not an empty error.
                IsNameValid = false;
            }

            // A blank name gets the required text. A non-blank name that is invalid gets the
            // incorrect-format text. Otherwise there is no error.
            CustomNameError = string.IsNullOrWhiteSpace(_customName)
                ? FieldRequiredText
                : !IsNameValid
                    ? FieldIncorrectText
                    : string.Empty;
            RaisePropertyChanged(nameof(IsNameValid));
            RaisePropertyChanged(nameof(PaymentButtonEnabled));
        }

        private void ReportPointsUsed()
        {
            // Reports the current points value together with the maximum available.
            AppAnalytics.AppMetrica.PointsUsed(PointsPaymentValue, PointsPaymentMaxValue);
        }

        /// <summary>
        /// Loads the mechanic settings first. Mechanic 2 or 3 enables the promocode block, and only
        /// mechanic 3 enables points. The points block needs a non-zero points total and a
        /// non-adult item price.
        /// </summary>
        private async Task UpdateBonuses(CheckoutDto checkoutData, CheckoutNoDataError? noDataError)
        {
            // The promocode and points blocks cannot be set up until the mechanic settings come
            // back.
            var segmentResult = await _checkoutService.Segment();

            if (segmentResult.IsSuccess && segmentResult.Value.Content is { } segmentContent)
            {
                // All four informer texts are rebuilt from the segment's HTML every time the data
                // loads.
                OnlyOneMechanicInformer =
                    ExtractLinkedTextBonuses(segmentContent.InformerActiveTwoMechanicRawText);
                PointsPaymentAdultText =
                    ExtractLinkedTextBonuses(segmentContent.InformerIsAlcoholRawText);
                NoPointsText =
                    ExtractLinkedTextBonuses(segmentContent.InformerNoPointsRawText);
                PointsNotAvailableText =
                    ExtractLinkedTextBonuses(segmentContent.InformerComarchNoConnectRawText);

                var mechanicId = segmentContent.ActiveMechanicId;

                // Changes the backing field directly, so the setter's side effects (clearing the
                // code and reloading) do not run here. The properties are refreshed afterwards.
                _promocodeState.SetState(mechanicId == 2 || mechanicId == 3);
                // The points request is made only after the mechanic settings were fetched
                // successfully.
                var pointsResult = await _checkoutService.Points();

                if (pointsResult.IsSuccess &&
                    pointsResult.Value.Content is { } pointsContent && pointsContent.Total != 0 &&
                    checkoutData.Summary.NonAdultItemsPrice != null)
                {
                    // The points block is enabled only for mechanic 3. Its value starts at the
                    // maximum.
                    _pointsPaymentState.SetState(mechanicId == 3);

                    PointsPaymentMaxValue = pointsContent.Available;
                    PointsPaymentMinValue = 0;
                    PointsPaymentValue = PointsPaymentMaxValue;
                    // For example, 300 available out of 500 in total shows "Доступно 300 из 500".
                    PointsAvailableText =
                        $"Доступно {PointsPaymentMaxValue} из {pointsContent.Total}";
                    PointsBurnableText = pointsContent.BurnablePointsText;
                }
                else if (checkoutData.Summary.NonAdultItemsPrice == null)
                {
                    // Without a non-adult price, points are disabled even when the points data
                    // arrived.
                    PointsPaymentState = AccordionElementState.Disabled;
                }
                else if (pointsResult.IsSuccess && pointsResult.Value.Content != null &&
                         pointsResult.Value.Content.Total == 0 && mechanicId == 3)
                {
                    // A total of zero points under mechanic 3 shows the no-points informer instead
                    // of the slider.
                    PointsPaymentState = AccordionElementState.NoPoints;
                }
                else if (pointsResult.IsFailure && pointsResult.Error is CheckoutSegmentNoComarchError && mechanicId == 3)
                {
                    // This state is chosen only when the points error is that specific error type
                    // and the mechanic is 3.
                    PointsPaymentState = AccordionElementState.NoComarch;
                }
                else
                {
                    PointsPaymentState = AccordionElementState.Disabled;
                }
            }
            else
            {
                // If the mechanic data cannot be fetched, the promocode block is enabled only on a
                // NoComarch error, and points stay disabled.
                _promocodeState.SetState(segmentResult.Error is CheckoutSegmentNoComarchError);
                // Points are switched off through the field, so this path never removes an active
                // promocode.
                _pointsPaymentState.SetState( false);
            }

            // SetState changed the backing fields without notifications, so the views are told
            // about both states here.
            RaisePropertyChanged(nameof(PromocodeState));
            RaisePropertyChanged(nameof(PointsPaymentState));

            // The "only one mechanic" informer appears when the promocode block is on together
            // with points in any shown state.
            OnlyOneMechanicInformerVisible =
                PromocodeState.IsEnabled() && (PointsPaymentState.IsEnabled() ||
                                               PointsPaymentState == AccordionElementState.NoComarch ||
                                               PointsPaymentState == AccordionElementState.NoPoints);
            // The bonuses section is shown when at least one of the two blocks is enabled.
            BonusesEnabled = PromocodeState.IsEnabled() || PointsPaymentState.IsEnabled();

            if (PromocodeState.IsEnabled())
            {
                // The summary's promocodes are applied only when the promocode block is enabled.
                // Otherwise DiscountItems stays as it was.
                SetupPromocodesAndDiscounts(checkoutData.Summary, noDataError);
            }
        }

        private void ShowPromocodeError(CheckoutNoDataError error)
        {
            // Resets PromocodeChanged so the error shows until the next edit.
            PromocodeError = true;
            PromocodeChanged = false;
            PromocodeErrorMessage =
                error.Message ??
                "Вы указали неверный промокод. Попробуйте ввести код еще раз.";
            // The link text is wrapped in underline markup, so PromocodeErrorLink is never empty
            // after this call.
            PromocodeErrorLink = "<u>" + (error.Link ?? "Условия акции") + "</u>";
            State = VisualState.Default;
        }

        /// <summary>
        /// Any edit to the code clears the previous confirmation and error until the code is
        /// submitted again.
        /// </summary>
        private void OnPromcodeChanged()
        {
            // Runs for every PromocodeValue change, including the ones made by code in
            // PromocodeResetState and SetupPromocodesAndDiscounts.
            PromocodeError = false;
            PromocodeEntered = false;
            PromocodeInfo = string.Empty;
            PromocodeChanged = true;
        }

        private void OnPromocodeErrorCommand()
        {
            // Any error link opens the same general promocode info page.
            if (string.IsNullOrEmpty(PromocodeErrorLink) == false)
            {
                _onOpenInfoPage.OnNext(new InfoPageViewModel.Parameter(
                    InfoType.PromocodeInfoPage)
                {
                    TabBarVisible = false
                });
            }
        }


        /// <summary>
        /// Cancelling the error clears the code and reloads the data without it.
        /// </summary>
        private void OnPromocodeCancelCommand()
        {
            // The state is left as it is. Because the code is empty, the reload sends no code even
            // while the block is Active.
            PromocodeResetState();

            LoadData(true).SafeFireAndForget();
        }

        private void PromocodeResetState()
        {
            // PromocodeState is left unchanged, so callers choose whether the block stays open.
            PromocodeValue = string.Empty;
            PromocodeChanged = false;
            PromocodeError = false;
            PromocodeEntered = false;
        }

        /// <summary>
        /// The screen's input parameters. HasAlcohol and the delivery weight data are fixed for the
        /// life of the screen.
        /// </summary>
        public class Parameter
        {
            public bool HasAlcohol { get; }
            /// <summary>
            /// When this is null, OnDeliveryInfoClicked does nothing, and the delivery info icon
            /// can still be shown.
            /// </summary>
            public DeliveryWeightViewModel.Parameter? DeliveryWeightViewModelParameter { get; }

            public Parameter(bool hasAlcohol, DeliveryWeightViewModel.Parameter? deliveryWeightViewModelParameter)
            {
                HasAlcohol = hasAlcohol;
                DeliveryWeightViewModelParameter = deliveryWeightViewModelParameter;
            }
        }

        /// <summary>
        /// Tells Retry what to repeat: GetData runs LoadData, Commit runs Commit.
        /// </summary>
        private enum RetryAction
        {
            GetData,
            Commit
        }

        /// <summary>
        /// Default shows the form, InProgress a loading indicator, and Error the texts in
        /// ErrorTitle and ErrorMessage with a retry button.
        /// </summary>
        public enum VisualState
        {
            Default,
            InProgress,
            Error,
        }
    }
}
