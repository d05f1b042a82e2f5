/*
 * Drives the details screen for one loyalty transaction picked in the purchase feed. The
 * constructor only stores the feed item, the connection-lost flag and the dependencies. Start then
 * settles the screen state. With no store external id it shows the default state at once; with a
 * lost connection it shows the error state. Otherwise it loads the transaction's products and
 * totals through the transaction details repository, hands preformatted strings to the shared sum
 * section, then looks up the store's address and coordinates. Product taps and links are forwarded
 * to navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.TransactionDetails.Repository;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Profile.Stores.Repositories;
using Lanmerio.Common.Profile.Stores.Models;
using Xamarin.Essentials;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase
{
    public sealed class PurchaseDetailsViewModel : ScreenViewModel
    {
        public enum VisualState
        {
            Default,
            InProgress,
            Error
        }

        /// <summary>
        /// Navigation argument: the selected feed item plus the connection-lost flag the caller
        /// passes in.
        /// </summary>
        public class Parameter
        {
            public Parameter(PurchaseItemViewModel purchaseItemViewModel, bool isConnectionLost)
            {
                PurchaseItemViewModel = purchaseItemViewModel;
                IsConnectionLost = isConnectionLost;
            }
            
            public PurchaseItemViewModel PurchaseItemViewModel { get; }
            
            public bool IsConnectionLost { get; }
        }
        
        private readonly PurchaseItemViewModel _purchaseItemViewModel;
        private readonly bool IsConnectionLost;
        private readonly IStoreRepository _storeRepository;
        private readonly IAdminContext _adminContext;
        private readonly ILoyaltyManager _loyaltyManager;
        private readonly ITransactionDetailsRepository _transactionDetailsRepository;
        private readonly IEcomImageLinkProvider _ecomImageLinkProvider;
        private readonly UrlNavigationHandler _urlNavigationHandler;
        /// <summary>
        /// Starts as InProgress, so loading shows until Start reaches one of its exits, and each
        /// normal exit sets Default or Error.
        /// </summary>
        private VisualState _state { get; set; } = VisualState.InProgress;
        /// <summary>
        /// A dash until details load; it stays a dash when the details request fails or is skipped.
        /// </summary>
        private string _receiveDate { get; set; } = "-";
        private string _storeAddressTitle;
        private string _storeAddress;
        private Location _storeLocation;

        public ObservableRangeCollection<LoyaltyProductViewModel> LoyaltyProducts { get; } =
            new ObservableRangeCollection<LoyaltyProductViewModel>();

        public UICommand OpenDelayedPointsInfoCommand { get; } = new UICommand();
        public UICommand<ProductDetailsViewModel.Parameter> NavigateToProductDetailsCommand { get; } = new UICommand<ProductDetailsViewModel.Parameter>();

        /// <summary>
        /// No loading happens here; Start has to be called to fill the screen.
        /// </summary>
        public PurchaseDetailsViewModel(Parameter parameter,
            SumDetailsSectionViewModel sumDetailsViewModel,
            IAdminContext adminContext,
            IStoreRepository storeRepository,
            ITransactionDetailsRepository transactionDetailsRepository,
            IEcomImageLinkProvider ecomImageLinkProvider,
            ILoyaltyManager loyaltyManager,
            UrlNavigationHandler urlNavigationHandler)
        {
            _purchaseItemViewModel = parameter.PurchaseItemViewModel;
            _storeRepository = storeRepository;
            _adminContext = adminContext;
            _transactionDetailsRepository = transactionDetailsRepository;
            _ecomImageLinkProvider = ecomImageLinkProvider;
            _loyaltyManager = loyaltyManager;
            _urlNavigationHandler = urlNavigationHandler;
            IsConnectionLost = parameter.IsConnectionLost;
            
            SumDetailsViewModel = sumDetailsViewModel;
        }

        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        /// <summary>
        /// Purchases get a fixed title and orders append the transaction id (id 12345 gives the
        /// order label followed by 12345); every other type falls back to the operation's own name.
        /// </summary>
        public string Title
        {
            get
            {
                switch (_purchaseItemViewModel.OperationType)
                {
                    case QualifiedLoyaltyOperationType.Purchase:
                        return "Покупка в магазине";
                    case QualifiedLoyaltyOperationType.Order:
                        return "Заказ №" + _purchaseItemViewModel.TransactionId;
                    default:
                        return _purchaseItemViewModel.OperationName;
                }
            }
        }

        public string ConnectionErrorText => _loyaltyManager.ConnectionErrorText;

        public string ConnectionErrorImage => _loyaltyManager.ConnectionErrorImage;

        /// <summary>
        /// Picks the purchase label when IsPurchase accepts the source code, and the delivery label
        /// otherwise.
        /// </summary>
        public string ReceiveDateTimeTitle => IsPurchase() ? "Дата и время покупки" : "Дата и время доставки";

        public string ReceiveDateTime
        {
            get => _receiveDate;
            private set
            {
                if (string.Equals(_receiveDate, value))
                {
                    return;
                }

                _receiveDate = value;
                RaisePropertyChanged(nameof(ReceiveDateTime));
            }
        }

        /// <summary>
        /// True only after all three store values are set, which Start does together once the store
        /// lookup succeeds.
        /// </summary>
        public bool HasStoreInfo => StoreAddressTitle != null && StoreAddress != null && StoreLocation != null;

        public string StoreAddressTitle
        {
            get => _storeAddressTitle;
            private set
            {
                if (string.Equals(_storeAddressTitle, value))
                {
                    return;
                }

                _storeAddressTitle = value;
                // HasStoreInfo is computed from this value, so its notification is raised
                // alongside.
                RaisePropertyChanged(nameof(HasStoreInfo));
                RaisePropertyChanged(nameof(StoreAddressTitle));
            }
        }

        public string StoreAddress
        {
            get => _storeAddress;
            private set
            {
                if (string.Equals(_storeAddress, value))
                {
                    return;
                }

                _storeAddress = value;
                RaisePropertyChanged(nameof(HasStoreInfo));
                RaisePropertyChanged(nameof(StoreAddress));
            }
        }

        public Location StoreLocation
        {
            get => _storeLocation;
            private set
            {
                if (Equals(_storeLocation, value))
                {
                    return;
                }

                _storeLocation = value;
                RaisePropertyChanged(nameof(HasStoreInfo));
                RaisePropertyChanged(nameof(StoreLocation));
            }
        }

        public string ProductsTitle => "Товары";

        /// <summary>
        /// The count followed by the noun form that GrammarHelper.DeclineNoun chooses from the
        /// three given, using the current number of loaded products.
        /// </summary>
        public string ProductCount =>
            LoyaltyProducts.Count + " " + GrammarHelper.DeclineNoun(LoyaltyProducts.Count,
                new[]
                {
                    "товар",
                    "товара",
                    "товаров"
                });

        public SumDetailsSectionViewModel SumDetailsViewModel { get; }

        protected override string ScreenName => "history_order_composition_screen";

        public override async Task Start()
        {
            await base.Start();

            // Without a store external id nothing is fetched, so the screen shows only what the
            // feed item already holds.
            if (!_purchaseItemViewModel.StoreExternalId.HasValue)
            {
                State = VisualState.Default;
                return;
            }

            // This check comes after the store id test, so an operation without a store never
            // shows the error state, even when offline.
            if (IsConnectionLost)
            {
                State = VisualState.Error;
                return;
            }

            // If this fails, the products and sums stay empty, but the store lookup below still
            // runs.
            var purchaseDetailsResult = await _transactionDetailsRepository.GetPurchaseDetails(_purchaseItemViewModel.TransactionId);

            if (purchaseDetailsResult.IsSuccess)
            {
                // Stamps count as disabled when the config or its stamps section is missing.
                var showStamps = _adminContext.AppConfig?.StampsConfig?.ShowStampsInHistory ?? false;
                
                LoyaltyProducts.AddRange(
                    purchaseDetailsResult.Value.Products.Select(x =>
                        new LoyaltyProductViewModel(x, showStamps, _ecomImageLinkProvider)));
           
                // N2 uses the current culture: 1234.5 gives "1,234.50" under the invariant
                // culture, followed by the ruble sign.
                var resultSum = $"{purchaseDetailsResult.Value.Amount:N2} ₽";
                
                // A zero total becomes an empty string, which the sum section's Has... flags treat
                // as hidden. Added values get an explicit plus sign; spent values are printed with
                // whatever sign they already carry.
                var addedPoints = purchaseDetailsResult.Value.AddedPoints != decimal.Zero
                    ? string.Format("+{0:N2}", purchaseDetailsResult.Value.AddedPoints)
                    : string.Empty;
                
                var addedExpressPoints = purchaseDetailsResult.Value.AddedExpressPoints != decimal.Zero
                    ? string.Format("+{0:N2}", purchaseDetailsResult.Value.AddedExpressPoints)
                    : string.Empty;
                
                // Stamps are whole counts; the int cast drops any fraction, so 2.7 shows as "+2".
                var addedStamps = showStamps && purchaseDetailsResult.Value.AddedStamps != decimal.Zero
                    ? string.Format("+{0}", (int)purchaseDetailsResult.Value.AddedStamps)
                    : string.Empty;
                
                var spentPoints = purchaseDetailsResult.Value.RemovedPoints != decimal.Zero
                    ? string.Format("{0:N2}", purchaseDetailsResult.Value.RemovedPoints)
                    : string.Empty;
                
                var spentExpressPoints = purchaseDetailsResult.Value.RemovedExpressPoints != decimal.Zero
                    ? string.Format("{0:N2}", purchaseDetailsResult.Value.RemovedExpressPoints)
                    : string.Empty;
                
                var spentStamps = showStamps && purchaseDetailsResult.Value.RemovedStamps != decimal.Zero
                    ? string.Format("{0}", (int)purchaseDetailsResult.Value.RemovedStamps)
                    : string.Empty;

                // Unlike the other totals, which show any nonzero value, delayed points appear
                // only when positive; a negative value gives an empty string.
                var plannedPoints = purchaseDetailsResult.Value.DelayedPoints > decimal.Zero
                    ? "+" + purchaseDetailsResult.Value.DelayedPoints.ToPointsString("### ##0.00", false)
                    : string.Empty;
                
                // Only the day and month are printed, two digits each, after a fixed prefix. The
                // date is independent of the points, so it can appear without them.
                var plannedPointsDate = purchaseDetailsResult.Value.DelayedPointsBookDate.HasValue
                    ? string.Format("с {0:dd.MM}", purchaseDetailsResult.Value.DelayedPointsBookDate)
                    : string.Empty;

                // The month name comes from the current culture; this is set only on success, so a
                // failure leaves the dash.
                ReceiveDateTime = string.Format("{0:dd MMMM yyyy, HH:mm}", purchaseDetailsResult.Value.ReceivingDateTime);
                
                // Replaces all nine sum values in one call; the section then signals
                // WasInitializedCommand.
                SumDetailsViewModel.Initialize(resultSum, 
                    addedPoints,
                    addedExpressPoints,
                    addedStamps,
                    spentPoints,
                    spentExpressPoints,
                    spentStamps,
                    plannedPoints,
                    plannedPointsDate);
            }

            // The early return above guarantees StoreExternalId has a value here.
            var storeResult = await _storeRepository.FromCacheOrApiByExternalIdAsync(_purchaseItemViewModel.StoreExternalId.Value);

            if (storeResult.IsSuccess)
            {
                // All three values are set together, so HasStoreInfo becomes true only with the
                // last assignment; a failed lookup leaves the store block hidden.
                StoreAddressTitle = "Адрес магазина";
                StoreAddress = storeResult.Value.Address;
                StoreLocation = new Location(storeResult.Value.Latitude,
                                             storeResult.Value.Longitude);
            }

            // Reached whether or not either lookup succeeded, so failures show up as missing data
            // rather than as the Error state.
            State = VisualState.Default;
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            // The analytics event fires each time OnResumed runs, and only for orders.
            if (_purchaseItemViewModel.OperationType == QualifiedLoyaltyOperationType.Order)
            {
                AppAnalytics.AppMetrica.OpenOrderDetails();
            }
        }

        /// <summary>
        /// Проверяет является ли операция покупкой или заказом
        /// </summary>
        /// <returns><see langword="true"/> если операция покупкой или <see langword="false"/> если заказом</returns>
        private bool IsPurchase()
        {
            // Any source outside the five listed codes, null included, counts as a delivery.
            string source = _purchaseItemViewModel.LoyaltyProgramPurchase.Source;

            return source == "L" || source == "C" || source == "S" || source == "P" || source == "G";
        }

        /// <summary>
        /// Delegates the url to the navigation handler.
        /// </summary>
        public void HandleLink(string url)
        {
            _urlNavigationHandler.HandleUrl(url);
        }

        /// <summary>
        /// Leading zeros are stripped from the code, so "000123" becomes "123" and an all-zero code
        /// becomes empty. OfflinePurchase is true only for store purchases.
        /// </summary>
        public void ProductSelected(LoyaltyProductViewModel product)
        {
            NavigateToProductDetailsCommand.Trigger(
                new ProductDetailsViewModel.Parameter(null, 
                                                      product.Code.TrimStart('0'))
                {
                    OfflinePurchase = _purchaseItemViewModel.OperationType == QualifiedLoyaltyOperationType.Purchase
                });
        }
    }
}
