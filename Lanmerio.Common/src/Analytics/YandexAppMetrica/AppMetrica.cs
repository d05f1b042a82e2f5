/*
 * Turns app actions into AppMetrica events and gathers them into one CSV batch held in _csvString.
 * Each event is an event name plus a JSON string built from products, cart items, orders or fixed
 * keys. Every tracking method funnels into the private TrackEvent. That method chooses an
 * identity, queues the event while the Metrica device id is still unknown, and otherwise appends a
 * CSV row. The batch goes to MetricaCsvRepository when it reaches 100 rows, when a row of the
 * other identity kind arrives, or right after the cart, checkout, payment success and repeat-order
 * events. SetDeviceId replays the queue once a non-blank id arrives, and OnPaused hands the
 * unfinished batch to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics.YandexAppMetrica.DataStores;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.Home;
using Lanmerio.Common.LoyaltyProgram;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.Profile;
using Lanmerio.Common.Splash;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Lanmerio.Common.Analytics.YandexAppMetrica
{
    public class AppMetrica : IApplicationStateObserver
    {
        /// <summary>
        /// Number of rows in _csvString, not counting the header; set back to 0 whenever the batch
        /// is sent.
        /// </summary>
        private int _eventsCount;
        /// <summary>
        /// Row count at which TrackEvent sends the batch: the batch leaves right after the 100th
        /// row is appended.
        /// </summary>
        private const int EventsLimitPerCsv = 100;
        private readonly ScreenDataStore _screenDataStore;
        private readonly StaticProductListDataStore _staticProductListDataStore;
        private readonly ProductDetailsScreenDataStore _productDetailsScreenDataStore;
        private readonly ProductsListDataStore _productsListDataStore;
        private readonly IDeviceService _deviceService;
        private readonly IUserContext _userContext;
        private readonly MetricaCsvRepository _metricaCsvRepository;
        private readonly Cart _cart;
        /// <summary>
        /// Current batch: either empty, or one header line followed by rows that each begin with a
        /// newline.
        /// </summary>
        private string _csvString = string.Empty;
        /// <summary>
        /// Empty until SetDeviceId supplies a value; while it is blank, events that need the device
        /// id are queued instead of written.
        /// </summary>
        private string _metricaDeviceID = string.Empty;
        /// <summary>
        /// Events that arrived before the device id was known, stored as name and JSON without a
        /// timestamp; they get their timestamp only when replayed.
        /// </summary>
        private readonly ICollection<(string event_name, string json)> _eventsQueue = new List<(string event_name, string json)>();

        public AppMetrica(IUserContext userContext, ScreenDataStore screenDataStore, StaticProductListDataStore staticProductListDataStore, ProductDetailsScreenDataStore productDetailsScreenDataStore, MetricaCsvRepository metricaCsvRepository, Cart cart, ProductsListDataStore productsListDataStore, IDeviceService deviceService)
        {
            _deviceService = deviceService;
            _userContext = userContext;
            _screenDataStore = screenDataStore;
            _staticProductListDataStore = staticProductListDataStore;
            _productDetailsScreenDataStore = productDetailsScreenDataStore;
            _metricaCsvRepository = metricaCsvRepository;
            _cart = cart;
            _productsListDataStore = productsListDataStore;

            // After each login, records the authorisation success event through the shared
            // AppAnalytics.AppMetrica instance, using the private overload with an empty JSON; the
            // handler finishes synchronously.
            _userContext.AfterLoggedIn += () =>
            {
                AppAnalytics.AppMetrica.TrackEvent(AppMetricaConstants.AuthSuccess, "");
                return Task.CompletedTask;
            };
        }

        public void Start()
        {
        }

        public void OnResumed()
        {
        }
        
        public void OnPaused()
        {
            // Hands the unfinished batch, which may be an empty string, to the repository;
            // _csvString and _eventsCount are not reset here, so the same rows stay in memory
            // after resuming.
            _metricaCsvRepository.SaveNotFullCsv(_csvString);
        }

        public void SetDeviceId(string deviceID)
        {
            _metricaDeviceID = deviceID;
            // A blank or whitespace id leaves the queue untouched, so a later call with a real id
            // can still replay it.
            if (_eventsQueue.Any() && !string.IsNullOrWhiteSpace(_metricaDeviceID))
            {
                TrackQueuedEvents();
            }
        }

        public void ProductCardView(Product product)
        {
            // The source is the screen shown now; on a product screen the current product title is
            // appended to the Item_ prefix.
            var screenName = GetCurrentScreenName();

            // A missing price becomes 0, and prices use N2 in the current culture, e.g. 1234.5
            // gives "1,234.50" under en-US; the commas do no harm because the whole JSON is later
            // quoted as one CSV field.
            var json = JsonConvert.SerializeObject(new
            {
                screenView_view_sourceitem = screenName,
                screenView_view_itemid = product.Id.ToString(),
                screenView_view_itemname = product.Title ?? string.Empty,
                screenView_view_itemcategory = product.CategoryCodes?.FirstOrDefault()?.Code ?? string.Empty,
                price = $"{product.Price?.Value ?? 0:N2}",
                oldPrice = $"{product.OldPrice?.Value ?? 0:N2}",
                isSale = product.IsSaleActive ? "promo" : "non",
                cashback = product.Cashback != null && product.Cashback.Amount != 0 ? "cash" : "non"
            });

            TrackEvent("productCard_view", json);
        }

        public void ProductDetailScreenView(Product product)
        {
            // Uses the previous screen and the previous product title as the source, where
            // ProductCardView uses the current ones.
            var screenName = GetPreviousScreenName();

            var json = JsonConvert.SerializeObject(new
            {
                screenView_view_sourceitem = screenName,
                screenView_view_itemid = product.Id.ToString(),
                screenView_view_itemname = product.Title ?? string.Empty,
                screenView_view_itemcategory = product.CategoryCodes?.FirstOrDefault()?.Code ?? string.Empty,
                price = $"{product.Price?.Value ?? 0:N2}",
                oldPrice = $"{product.OldPrice?.Value ?? 0:N2}",
                isSale = product.IsSaleActive ? "promo" : "non",
                cashback = product.Cashback != null && product.Cashback.Amount != 0 ? "cash" : "non"
            });

            TrackEvent("productDetailScreen_view", json);
        }

        public void AddToCart(ProductOffer product)
        {
            var screenName = GetCurrentScreenName();

            // A missing OldPrice is written as "0.00" through GetValueOrDefault; isSale is "promo"
            // or "non", and cashback is "cash" only when a cashback object exists with a non-zero
            // Amount.
            var json = JsonConvert.SerializeObject(new
            {
                screenView_view_sourceitem = screenName,
                screenView_view_itemid = product.Id.ToString(),
                screenView_view_itemname = product.Name,
                screenView_view_itemcategory = product.CategoryCodes?.FirstOrDefault()?.Code ?? "",
                price = $"{product.Price:N2}",
                oldPrice = $"{product.OldPrice.GetValueOrDefault():N2}",
                isSale = product.IsSaleActive ? "promo" : "non",
                cashback = product.Cashback != null && product.Cashback.Amount != 0 ? "cash" : "non"
            });

            TrackEvent("addToCart", json);
        }

        public void RemoveFromCart(ProductOffer product)
        {
            var screenName = GetCurrentScreenName();

            // Same payload as AddToCart; only the event name differs.
            var json = JsonConvert.SerializeObject(new
            {
                screenView_view_sourceitem = screenName,
                screenView_view_itemid = product.Id.ToString(),
                screenView_view_itemname = product.Name,
                screenView_view_itemcategory = product.CategoryCodes?.FirstOrDefault()?.Code ?? "",
                price = $"{product.Price:N2}",
                oldPrice = $"{product.OldPrice.GetValueOrDefault():N2}",
                isSale = product.IsSaleActive ? "promo" : "non",
                cashback = product.Cashback != null && product.Cashback.Amount != 0 ? "cash" : "non"
            });

            TrackEvent("removeFromCart", json);
        }
        
        public void CartScreenView()
        {
            TrackEvent("cartScreenView", "");
            // The limit of 1 is met by the row just added, so the batch is sent at once.
            SendCsvIgnoreLimit();
        }

        public void OpenEmptyCartScreenWithToCatalogueButton()
        {
            // Produces two rows: {"screenView":true} and then {"toCatalogue":"shown"}.
            TrackEmptyCartScreen("screenView", true);
            TrackEmptyCartScreenButtonShown("toCatalogue");
        }

        public void TrackEmptyCartFavoritesShown() => TrackEmptyCartScreenButtonShown("toFavorites");
        public void TrackEmptyCartRepeatLastOrderShown() => TrackEmptyCartScreenButtonShown("repeatLastOrder");
        private void TrackEmptyCartScreenButtonShown(string button) => TrackEmptyCartScreen(button, "shown");
        
        /// <summary>
        /// The generic value lets the screen-view flag serialize as a JSON boolean while button
        /// states serialize as strings; the JSON is a one-key object named after the event
        /// argument.
        /// </summary>
        private void TrackEmptyCartScreen<T>(string @event, T value)
        {
            var json = JsonConvert.SerializeObject(new Dictionary<string, T>
            {
                [@event] = value
            });

            TrackEvent("emptyCartScreen", json);
        }
        
        public void OnEmptyCartScreenToCatalogueClick() => OnEmptyCartScreenToButtonClick("toCatalogue");
        public void OnEmptyCartScreenToFavoritesClick() => OnEmptyCartScreenToButtonClick("toFavorites");
        public void OnEmptyCartScreenRepeatLastOrderClick() => OnEmptyCartScreenToButtonClick("repeatLastOrder");
        
        /// <summary>
        /// Clicks share the emptyCartScreen event name with the shown events and differ only by the
        /// value "click" under the button key.
        /// </summary>
        private void OnEmptyCartScreenToButtonClick(string button)
        {
            var json = JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                [button] = "click"
            });

            TrackEvent("emptyCartScreen", json);
        }

        public void CheckoutScreenView()
        {
            // One checkout1Screen_view row per cart item; an empty cart adds none, and the flush
            // that follows then sends only rows that were already pending.
            foreach (var item in _cart.Items)
            {
                var json = JsonConvert.SerializeObject(new
                {
                    productCard_itemId = item.Id.ToString(),
                    productCard_itemname = item.Name,
                    productCard_itemcategory = item.CategoryCodes?.FirstOrDefault()?.Code ?? "",
                    price = $"{item.Price:N2}",
                    oldPrice = $"{item.OldPrice.GetValueOrDefault():N2}",
                    isSale = item.IsSaleActive ? "promo" : "non",
                    cashback = item.Cashback != null && item.Cashback.Amount != 0 ? "cash" : "non"
                });

                TrackEvent("checkout1Screen_view", json);
            }

            SendCsvIgnoreLimit();
        }

        public void SeasonOfferClick(Promotion promotion)
        {
            TrackEvent("promoClick", JsonConvert.SerializeObject(new
            {
                promo_type = "seasonal",
                promo_itemid = promotion.Id.ToString(),
                promo_itemname = promotion.Name,
            }));
        }

        public void SuccessPaymentScreenView(OrderDetailsDto[] orderDetails)
        {
            var paymentAmount = (decimal) 0;

            foreach (var order in orderDetails)
            {
                 // Reset for each order, so an order without payments reports 0 instead of the
                 // previous order's amount; only the first payment's Sum is used.
                 paymentAmount = (decimal) 0;
                if (order.Payments?.Length > 0)
                {
                    paymentAmount = order.Payments.FirstOrDefault().Sum?.Value ?? 0;
                }

                var sum = paymentAmount;
                var orderNumber = order.Order.Number;
                // A missing shop gives merchant id 0, which is sent as the string "0".
                var merchantId = order.Shop?.MerchantId ?? 0;

                // payment_amount is a decimal and serializes as a JSON number, while the merchant
                // id goes out as a string.
                var json = JsonConvert.SerializeObject(new
                {
                    payment_amount = sum,
                    payment_order = orderNumber,
                    payment_merchantid = merchantId.ToString()
                });
                TrackEvent("paymentScreen_payment_success", json);
            }

            SendCsvIgnoreLimit();
        }

        public void FailurePaymentScreenView()
        {
            TrackEvent("paymentScreen_payment_failure", "");
        }

        public void AddLoyaltyCardToWallet()
        {
            // DeviceInfo.Platform from Xamarin.Essentials names the running platform, such as
            // Android or iOS.
            var json = JsonConvert.SerializeObject(new
            {
                smartphone_type = DeviceInfo.Platform.ToString(),
            });

            TrackEvent("addLoyaltyCardToWallet", json);
        }

        public void AlreadyActiveLoyalityCardView()
        {
            TrackEvent("AlreadyActiveLoyalityCard_view", "");
        }
        
        public void ActivateLoyaltyPlasticCard()
        {
            TrackEvent("ActivateLoyaltyPlasticCard", "");
        }

        public void ScanLoyaltyManualInput()
        {
            TrackEvent("ScanLoyaltyManualInput", "");
        }

        public void ScanLoyaltySuccess()
        {
            TrackEvent("ScanLoyaltySuccess", "");
        }

        public void ScanLoyaltyError()
        {
            TrackEvent("ScanLoyaltyError", "");
        }

        public void CreateLoyaltyVirtualCard()
        {
            TrackEvent("СreateLoyaltyVirtualCard", "");
        }

        public void ActivationLoyaltyCardSuccess()
        {
            TrackEvent("ActivationLoyaltyCardSuccess", "");
        }

        public void TapTabbarLoyalty()
        {
            TrackEvent("TapTabbarLoyalty", "");
        }

        public void TapMainOnLoyaltyCard()
        {
            TrackEvent("TapMainOnLoyaltyCard", "");
        }

        public void TapMainOnMyOffers()
        {
            TrackEvent("TapMainOnMyOffers", "");
        }

        public void TapLoyaltyOnCashback()
        {
            TrackEvent("TapLoyaltyOnCashback", "");
        }

        public void TapLoyaltyOnDetails()
        {
            TrackEvent("TapLoyaltyOnDetails", "");
        }

        public void TapLoyaltyOnScoreStatistic()
        {
            TrackEvent("TapLoyaltyOnScoreStatistic", "");
        }

        public void TapLoyaltyOnShareBonus()
        {
            TrackEvent("TapLoyaltyOnShareBonus", "");
        }

        public void TapLoyaltyOnAllOffers()
        {
            TrackEvent("TapLoyaltyOnAllOffers", "");
        }

        public void OpenQrTapped(LoyaltyCardQrPreviewViewModel.OpenedFrom openedFrom)
        {

            var source = "";
            // HomeTab maps to Main, LoyaltyTab maps to Loyalty, and every other origin falls to
            // noConnection.
            switch (openedFrom)
            {
                case LoyaltyCardQrPreviewViewModel.OpenedFrom.HomeTab:
                    source = "Main";
                    break;
                case LoyaltyCardQrPreviewViewModel.OpenedFrom.LoyaltyTab:
                    source = "Loyalty";
                    break;
                default:
                    source = "noConnection";
                    break;
            }
            var json = JsonConvert.SerializeObject(new
            {
                goToQrCode_source = source,
            });

            TrackEvent("goToQrCode", json);
        }

        public void OpenLoyaltyQuestions()
        {
            TrackEvent("TapLoyaltyOnQuestions", "");
        }

        public void OpenLoyaltyFeedback()
        {
            TrackEvent("TapLoyaltyOnContact", "");
        }

        public void OpenLoyaltyAddCard()
        {
            TrackEvent("TapLoyaltyAddPlasticCard", "");
        }

        public void OpenLoyaltyRules()
        {
            TrackEvent("TapLoyaltyOnRules", "");
        }

        public void SocialStatusConfirmed()
        {
            TrackEvent("SocialStatusConfirmed_view", "");
        }

        public void SocialStatusNotConfirmed()
        {
            TrackEvent("SocialStatusNotConfirmed_view", "");
        }

        public void OpenOrderDetails()
        {
            TrackEvent("HistoryOrderCompositionScreen_view", "");
        }

        public void LoyaltyQrOpened()
        {
            TrackEvent("qrCodeScreen_view", "");
        }

        public void PromocodeAttempted(string promocode, bool success)
        {
            // The entered code is sent as given, and success serializes as a JSON boolean.
            var json = JsonConvert.SerializeObject(new
            {
                promocode = promocode,
                success = success
            });

            TrackEvent("checkout1Screen_promocode_attempt", json);
        }

        public void PointsUsed(int used, int left)
        {
            var json = JsonConvert.SerializeObject(new
            {
                loyaltyPoints_used = used,
                loyaltyPoints_left = left
            });
            
            TrackEvent("checkout1Screen_loyaltyPoints", json);
        }

        public void PersonalOfferCellDisplayed(int id, string name)
        {
        }

        public void PersonalOfferTapped(int id, string name, int positon, ScreenViewModel from)
        {
            // The source screen is resolved without a product title, and a null view model falls
            // to the default case, giving Main.
            var json = JsonConvert.SerializeObject(new
            {
                screenView_personal_offer_from = ScreenNameAccordingVmType(from)??"",
                personalOffer_id = id,
                personalOffer_name = name,
                personalOffer_position = positon
            });
            
            TrackEvent("personalOfferClick", json);
        }

        public void RepeatLastCompletedOrderTapped()
        {
            TrackEvent("mainScreenButtonRepeatOrderClick", "");
            SendCsvIgnoreLimit();
        }
        
        public void RepeatLastCompletedOrderShown()
        {
            TrackEvent("mainScreenButtonRepeatOrderShown", "");
            SendCsvIgnoreLimit();
        }

        /// <summary>
        /// With a limit of 1, the batch is sent whenever it holds at least one row; an empty batch
        /// sends nothing.
        /// </summary>
        private void SendCsvIgnoreLimit()
            => SendIfLimitIsReached(_csvString, _eventsCount, 1);

        /// <summary>
        /// Builds a flat JSON object of string values from the pairs, e.g. ("source","Main") gives
        /// {"source":"Main"}; no pairs gives {}, and a repeated key makes ToDictionary throw
        /// ArgumentException.
        /// </summary>
        public void TrackEvent(string eventName, params (string key, string value)[] eventParams)
        {
            var json = JsonConvert.SerializeObject(eventParams.ToDictionary(kvp => kvp.key, kvp => kvp.value));
            TrackEvent(eventName, json);
        }
        
#region Metrica technical methods

        /// <summary>
        /// Single write path for every event. forceMetricaDeviceID is true only when queued events
        /// are replayed, so those rows use the device id even if the user has logged in since.
        /// </summary>
        private void TrackEvent(string eventName, string eventJson = "", bool forceMetricaDeviceID = false)
        {
            try
            {
                // Unauthorized users are always identified by the Metrica device id.
                var forceMetricaDevice = forceMetricaDeviceID || !_userContext.Authorized;
                if (forceMetricaDevice && string.IsNullOrWhiteSpace(_metricaDeviceID))
                {
                    // The row can't be written without its identity yet, so it waits in the queue.
                    _eventsQueue.Add((eventName, eventJson));
                    return;
                }
                
                var applicationId = "YOUR_APPMETRICA_APPLICATION_ID";
                // For authorized users without a forced device id, the account id is used; when
                // Profile is null, the device service Udid is used instead.
                var profileId = forceMetricaDevice ? _metricaDeviceID : _userContext.Profile?.MagentoAccountId.ToString()??_deviceService.Udid;
                var eventTimestamp = TimeHelper.CurrentUnixTimeStamp.ToString();
                // Makes the JSON one quoted CSV field by doubling inner quotes, e.g. {"a":1}
                // becomes "{""a"":1}"; an empty JSON becomes two quote characters, an empty quoted
                // field.
                eventJson = "\"" + eventJson.Replace("\"", "\"\"") + "\"";

                // The header is chosen by the first row of a batch; a row of the other kind sends
                // the open batch first, so one batch never mixes device ids and profile ids.
                var csvHeader = forceMetricaDevice
                    ? "application_id,appmetrica_device_id,event_name,event_timestamp,event_json"
                    : "application_id,profile_id,event_name,event_timestamp,event_json";
                // Passing limit 0 always satisfies the check, so a batch started under the other
                // header is sent and cleared before this row starts a new one.
                if (!string.IsNullOrEmpty(_csvString) && !_csvString.StartsWith(csvHeader + "\n"))
                {
                    SendIfLimitIsReached(_csvString, _eventsCount, 0);
                }
                // Only an empty batch receives a header, so each batch carries exactly one header
                // line.
                if (string.IsNullOrEmpty(_csvString))
                {
                    _csvString = csvHeader;
                }

                var eventCsvString = "\n" + applicationId + "," + profileId + "," + eventName + "," + eventTimestamp + "," + eventJson;
                _csvString += eventCsvString;
                _eventsCount++;


                // Sends once the 100th row is in; below that, the row just waits in memory.
                SendIfLimitIsReached(_csvString, _eventsCount, EventsLimitPerCsv);
            }
            catch (Exception e)
            {
                // The exception is written to the console and rethrown, so the failure still
                // reaches the caller of the tracking method.
                Console.WriteLine(e);
                throw;
            }
        }

        private void TrackQueuedEvents()
        {
            // Each replay forces the device id and gets the current timestamp; SetDeviceId calls
            // this only with a non-blank id, so no event is queued again while the list is
            // enumerated. The list is cleared afterwards.
            _eventsQueue.ForEach(e => TrackEvent(e.event_name, e.json, true));
            _eventsQueue.Clear();
        }

        /// <summary>
        /// Sends csvData when eventsCount is at least limit, then empties the batch. Callers pass
        /// 100 for normal appends, 0 to force a send and 1 to send only if rows are pending.
        /// </summary>
        private void SendIfLimitIsReached(string csvData, int eventsCount, int limit)
        {
            //Пока не достигли лимита событий на отправку
            if (eventsCount < limit)
            {
                return;
            }

            //Достигли лимита - отправляем данные
            _metricaCsvRepository.SaveCsvToPoolAndTryToSend(csvData);

            //Опустошаем все данные для отправки

            _csvString = string.Empty;
            _eventsCount = 0;
        }

        private string GetPreviousScreenName()
        {
            // Pairs the previous screen type with the previous product title from the product
            // details store.
            var screen = _screenDataStore.GetPreviousScreenViewModelType();

            return ScreenNameAccordingVmType(screen, () => _productDetailsScreenDataStore.GetPreviousProductTitle());
        }

        private string GetCurrentScreenName()
        {
            var screen = _screenDataStore.GetCurrentScreenViewModelType();

            return ScreenNameAccordingVmType(screen, () => _productDetailsScreenDataStore.GetCurrentProductTitle());
        }

        /// <summary>
        /// Without product context, every product screen yields just the Item_ prefix.
        /// </summary>
        private string ScreenNameAccordingVmType(ScreenViewModel vm) => ScreenNameAccordingVmType(vm, () => "");

        /// <summary>
        /// Maps a screen view model type to its analytics name. Catalog and collection screens
        /// append their list title, and the four product-related view models append the supplied
        /// product title. HomeViewModel, any unlisted type and null all give Main.
        /// </summary>
        private string ScreenNameAccordingVmType(ScreenViewModel vm, Func<string> getProductTitleFunc)
        {
            switch (vm)
            {
                case HomeViewModel _:
                    return AppMetricaConstants.ScreenNames.Main;

                case ProductsViewModel _:
                    // The title comes from the products list store, e.g. Catalog_ followed by that
                    // title.
                    return AppMetricaConstants.ScreenNames.Catalog + _productsListDataStore.GetTitle();
                
                case ProductDetailsViewModel _:

                    return AppMetricaConstants.ScreenNames.ProductCard + getProductTitleFunc.Invoke();
                
                case PopupModificationsViewModel _:

                    return AppMetricaConstants.ScreenNames.ProductCard + getProductTitleFunc.Invoke();
                
                case PopupModificationsViewModel_D _:
                    
                    return AppMetricaConstants.ScreenNames.ProductCard + getProductTitleFunc.Invoke();
                
                case ModificationDropDownViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.ProductCard + getProductTitleFunc.Invoke();
                
                case CartScreenViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.Cart;
                
                case StaticProductListViewModel _:

                    // The collection title comes from the static product list store.
                    return AppMetricaConstants.ScreenNames.ProductsCollections + _staticProductListDataStore.GetTitle();
                
                case CheckoutViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.Checkout;
                
                case CheckoutSuccessViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.ThankYou;
                
                case FavoritesViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.Favourite;
                
                case SplashViewModel _:
                    
                    // The splash screen is reported under the noConnection name.
                    return AppMetricaConstants.ScreenNames.SplashNoConnection;
                
                case ErrorFullscreenViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.ErrorFullscreen;
                
                case LoyaltyTabViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.Loyalty;
                
                case MyOffersViewModel _:
                    
                    return AppMetricaConstants.ScreenNames.MyOffers;
                
                default:
                    return AppMetricaConstants.ScreenNames.Main;
            }
        }
#endregion
    }
}
