/*
 * Runs a payment page in an in-app web view and turns the URLs it visits into screen outcomes. The
 * view reports navigation through OnPageLoading, OnPageLoaded and OnError, and State moves between
 * InProgress, Default and Error in response. OnPageLoading sorts each URL in a fixed order:
 * ignored, handed to an external app or the system browser, a return redirect, a failure redirect,
 * or an ordinary page. Return redirects and the missing-app case pass through subjects that Start
 * subscribes, so Start must run before navigation begins for them to be handled. Results go out as
 * observables and UICommands: success parameters, order-not-paid, back to checkout or cart, and
 * reload.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Web;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Cart.Enums;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    /// <summary>
    /// State starts at InProgress, and only OnPageLoaded, Retry and OnError move it to another
    /// value.
    /// </summary>
    [RequiresAuthorization]
    public class CheckoutWebViewModel : ScreenViewModel
    {
        public enum VisualState
        {
            Default,
            InProgress,
            Error
        }

        /// <summary>
        /// Return and failure matching is a case-sensitive substring test on the whole URL, query
        /// included, so any URL that contains the substring anywhere counts as a match.
        /// </summary>
        public class Parameter
        {
            public string Url { get; }
            public string ReturnUrlSubstring { get; }
            public string FailureUrlSubstring { get; }
            /// <summary>
            /// Because the constructor takes params, calling it with no ids gives an empty array
            /// rather than null.
            /// </summary>
            public string[] OrderIds { get; }

            public Parameter(
                string url, 
                string returnUrlSubstring, 
                string failureUrlSubstring,
                params string[] orderIds)
            {
                Url = url;
                ReturnUrlSubstring = returnUrlSubstring;
                FailureUrlSubstring = failureUrlSubstring;
                OrderIds = orderIds;
            }
        }

        private readonly ILogService _logService;
        
        private readonly IUserContext _userContext;
        private readonly Parameter _parameter;
        private readonly CheckoutService _checkoutService;
        private readonly IEcomContext _ecomContext;
        private readonly IInfoMessageService _infoMessageService;
        private readonly IAppAvailabilityService _appAvailabilityService;
        /// <summary>
        /// Defaults to false, so the tab bar stays hidden here unless a derived class sets it
        /// through the protected setter.
        /// </summary>
        private bool _tabBarVisible;
        private string _url;

        public override bool TabBarVisible
        {
            get => _tabBarVisible;
            protected set
            {
                if (_tabBarVisible == value) return;
                _tabBarVisible = value;
                RaisePropertyChanged(nameof(TabBarVisible));
            }
        }

        public string Title
        {
            get => _title;
            private set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string Url
        {
            get => _url;
            private set
            {
                if (string.Equals(_url, value, StringComparison.Ordinal)) 
                    return;
                
                _url = value;
                RaisePropertyChanged(nameof(Url));
            }
        }

        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value) return;
                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                if (string.Equals(_errorTitle, value, StringComparison.Ordinal)) return;
                _errorTitle = value;
                RaisePropertyChanged(nameof(ErrorTitle));
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value, StringComparison.Ordinal)) return;
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public string ErrorButtonTitle
        {
            get => _errorButtonTitle;
            private set
            {
                if (string.Equals(_errorButtonTitle, value, StringComparison.Ordinal)) return;
                _errorButtonTitle = value;
                RaisePropertyChanged(nameof(ErrorButtonTitle));
            }
        }

        /// <summary>
        /// Each read wraps the subject in a new Debounce call; it carries what
        /// OnRedirectToReturnUrl pushes after a return redirect.
        /// </summary>
        public IObservable<CheckoutSuccessViewModel.Parameter> SuccessfulPaymentCommand =>
            _successfulPaymentSubject.Debounce();

        /// <summary>
        /// Fires only after the missing-app dialog in OnMirPayNotFound has been closed.
        /// </summary>
        public IObservable<Unit> ReturnToCheckoutCommand =>
            _returnToCheckoutSubject.Debounce();

        /// <summary>
        /// Fires when a failure URL has no orderId in its query.
        /// </summary>
        public IObservable<Unit> ReturnToCartCommand =>
            _returnToCartSubject.Debounce();

        /// <summary>
        /// Fires from Retry.
        /// </summary>
        public IObservable<Unit> ReloadCommand =>
            _reloadSubject.Debounce();

        /// <summary>
        /// Triggered by the back command with every order id from the parameter, or by a failure
        /// redirect with the single orderId taken from that URL's query.
        /// </summary>
        public UICommand<CheckoutOrderNotPaidViewModel.Parameter> OpenOrderNotPaidCommand { get; } = new UICommand<CheckoutOrderNotPaidViewModel.Parameter>();
        
        public UICommand<string> OpenSystemBrowserCommand
        {
            get => _openSystemBrowserCommand;
            private set
            {
                if (Equals(OpenSystemBrowserCommand, value)) return;
                _openSystemBrowserCommand = value;
                RaisePropertyChanged(nameof(OpenSystemBrowserCommand));
            }
        }
        
        public UICommand<string> OpenThirdPartyAppCommand
        {
            get => _openThirdPartyAppCommand;
            private set
            {
                if (Equals(OpenThirdPartyAppCommand, value)) return;
                _openThirdPartyAppCommand = value;
                RaisePropertyChanged(nameof(OpenThirdPartyAppCommand));
            }
        }
        
        public UICommand OnBackCommand { get; } = new UICommand();
        
        /// <summary>
        /// Matched as substrings; a matching URL is claimed by OnPageLoading without touching
        /// State, and OnPageLoaded skips it too.
        /// </summary>
        private readonly string[] _urlsToIgnore =
        {
            "favicon",
            "about:blank",
            "https://ru.id.group-ib.com/id.html"
        };
        
        /// <summary>
        /// A URL containing any of these entries is passed to OpenSystemBrowserCommand and claimed
        /// by OnPageLoading.
        /// </summary>
        private readonly string[] _urlsToOpenSystemBrowser =
        {
            // открыть в браузере - иначе не воспринимаются сертификаты необходимые для работы сбербанк онлайн
            "sberbank.com/ru/certificates",
        };

        /// <summary>
        /// Checked before the system-browser list, so a URL that matches both takes the
        /// external-app path.
        /// </summary>
        private readonly string _mirPayHost = "pay.mironline.ru"; 
        
        private readonly Subject<CheckoutSuccessViewModel.Parameter> _successfulPaymentSubject = new Subject<CheckoutSuccessViewModel.Parameter>();
        private readonly Subject<Unit> _returnToCheckoutSubject = new Subject<Unit>();
        private readonly Subject<Unit> _returnToCartSubject = new Subject<Unit>();
        private readonly Subject<Unit> _reloadSubject = new Subject<Unit>();
        /// <summary>
        /// Lets the async OnRedirectToReturnUrl run inside the subscription built in Start, because
        /// OnPageLoading is synchronous and cannot await it.
        /// </summary>
        private readonly Subject<string> _redirectToResult = new Subject<string>();
        /// <summary>
        /// Plays the same role for OnMirPayNotFound, whose dialog is awaited.
        /// </summary>
        private readonly Subject<Unit> _mirPayNotFoundSubject = new Subject<Unit>();

        private string _title = "Оплата";
        private VisualState _state = VisualState.InProgress;
        private string _errorTitle = "Ошибка";
        private string _errorMessage = "Упс";
        private string _errorButtonTitle = "Повторить";
        private UICommand<string> _openSystemBrowserCommand = new UICommand<string>();
        private UICommand<string> _openThirdPartyAppCommand = new UICommand<string>();

        public CheckoutWebViewModel(Parameter parameter, 
            CheckoutService checkoutService, 
            ILogService logService, 
            IEcomContext ecomContext,
            IInfoMessageService infoMessageService,
            IAppAvailabilityService appAvailabilityService,
            IUserContext userContext)
        {
            _parameter = parameter;
            _checkoutService = checkoutService;
            _logService = logService;
            _ecomContext = ecomContext;
            _infoMessageService = infoMessageService;
            _appAvailabilityService = appAvailabilityService;
            _userContext = userContext;
            // Url is set only here, so the page URL is fixed for the life of this view model.
            Url = parameter.Url;
        }

        public override async Task Start()
        {
            // These subscriptions are disposed with CloseDisposable. An Rx Subject drops values
            // that arrive while it has no subscribers, so URLs pushed before Start runs are lost.
            _redirectToResult
                .PerformDebouncingTask(OnRedirectToReturnUrl)
                .Subscribe()
                .AddTo(CloseDisposable);

            _mirPayNotFoundSubject
                .PerformDebouncingTask(OnMirPayNotFound)
                .Subscribe()
                .AddTo(CloseDisposable);

            // Going back is treated as non-payment for every order in the parameter.
            OnBackCommand.Subscribe(_ => OnPaymentFailure(_parameter.OrderIds)).AddTo(CloseDisposable);

            await base.Start();
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            // Tracked on every resume, not only on the first open.
            AppAnalytics.AppMetrica.TrackEvent("paymentScreenView");
        }

        public bool OnPageLoading(string url)
        {
            _logService.LogInfo(typeof(CheckoutWebViewModel).Name, $"OnPageLoading: {url}", LogType.UserAction, SystemType.MobileApp);

            // url must be non-null, because every Contains call here dereferences it.
            if (_urlsToIgnore.Any(url.Contains))
                return true;

            if (url.Contains(_mirPayHost))
            {
                // Both branches return true. Either the external app opens, or the missing-app
                // dialog is queued.
                if (_appAvailabilityService.MirPayAvailable)
                {
                    OpenThirdPartyAppCommand.Trigger(url);
                }
                else
                {
                    _mirPayNotFoundSubject.OnNext(Unit.Default);
                }
                return true;
            }
            
            if (_urlsToOpenSystemBrowser.Any(url.Contains))
            {
                OpenSystemBrowserCommand.Trigger(url);
                return true;
            }

            // Reached only by URLs that pass the external checks. An ordinary page keeps
            // InProgress until OnPageLoaded.
            State = VisualState.InProgress;

            // An exception from either branch, such as new Uri rejecting a malformed URL in
            // OnRedirectToFailureUrl, is swallowed, and the method falls through to return false.
            try
            {
                // Return is tested before failure, so a URL that contains both substrings is
                // treated as a return.
                if (url.Contains(_parameter.ReturnUrlSubstring))
                {
                    _redirectToResult.OnNext(url);
                    return true;
                }

                if (url.Contains(_parameter.FailureUrlSubstring))
                {
                    AppAnalytics.AppMetrica.FailurePaymentScreenView();
                    OnRedirectToFailureUrl(url);
                    return true;
                }
            }
            catch (Exception)
            {
                // ignored
            }
            
            return false;
        }

        /// <summary>
        /// The orderId in the query only drives the lookup and logging. The success parameters
        /// always carry _parameter.OrderIds and PaymentCompleted. Example: "...?orderId=42" calls
        /// OrderData("42"), logs at Info if IsSuccess is true and at Error otherwise, then emits
        /// success with the constructor's ids.
        /// </summary>
        private async Task OnRedirectToReturnUrl(string url)
        {
            State = VisualState.InProgress;
            
            // A URL without a query gives an empty collection, so Get returns null. The error is
            // logged, but success is still emitted.
            var uri = new Uri(url);
            var query = HttpUtility.ParseQueryString(uri.Query);

            var orderId = query.Get("orderId");
            if (string.IsNullOrEmpty(orderId))
            {
                _logService.LogError(typeof(CheckoutWebViewModel).Name,
                    $"Пустой {nameof(orderId)} в {url}",
                    LogType.ApiRequest,
                    SystemType.ECom);
            }
            else
            {
                // Awaited before success is emitted. If OrderData throws, no success parameters
                // are pushed.
                var orderDataToResult = await _checkoutService.OrderData(orderId);
                var paymentResult = CheckoutSuccessType.PaymentCompleted;
                _logService.Log(typeof(CheckoutWebViewModel).Name,
                    $"Результат оплаты заказа: {paymentResult}",
                    orderDataToResult.IsSuccess
                        ? LogLevel.Info
                        : LogLevel.Error,
                    LogType.ApiRequest,
                    SystemType.ECom);
            }

            _successfulPaymentSubject.OnNext(new CheckoutSuccessViewModel.Parameter(CheckoutSuccessType.PaymentCompleted, _parameter.OrderIds, PaymentType.NotDefined));
        }

        /// <summary>
        /// Awaiting the dialog means the return to checkout happens only after the dialog is
        /// dismissed.
        /// </summary>
        private async Task OnMirPayNotFound()
        {
            await _infoMessageService.ShowDialogAsync("Ошибка!", "Необходимо установить приложение Mir Pay.", AlertButtons.Close);
            _returnToCheckoutSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// With an orderId, the not-paid screen gets just that one id. Without one, the error is
        /// logged and the flow returns to the cart instead.
        /// </summary>
        private void OnRedirectToFailureUrl(string url)
        {
            var uri = new Uri(url);
            var query = HttpUtility.ParseQueryString(uri.Query);
            var orderId = query.Get("orderId");

            if (string.IsNullOrEmpty(orderId))
            {
                _logService.LogError(
                    nameof(CheckoutWebViewModel),
                    $"Пустой {nameof(orderId)} в {url}",
                    LogType.ApiRequest,
                    SystemType.ECom);

                _returnToCartSubject.OnNext(Unit.Default);
            }
            else
            {
                OnPaymentFailure(orderId);
            }
        }

        /// <summary>
        /// params lets both the single id from a failure URL and the parameter's whole array go
        /// through the same path.
        /// </summary>
        private void OnPaymentFailure(params string[] orderIds)
        {
            OpenOrderNotPaidCommand.Trigger(new CheckoutOrderNotPaidViewModel.Parameter(orderIds));
        }

        /// <summary>
        /// Return URLs are skipped so State stays InProgress while OnRedirectToReturnUrl works.
        /// Ignored URLs are skipped so their loads do not switch State to Default.
        /// </summary>
        public void OnPageLoaded(string url)
        {
            _logService.LogInfo(typeof(CheckoutWebViewModel).Name, $"OnPageLoaded: {url}", LogType.UserAction, SystemType.MobileApp);

            if (_urlsToIgnore.Any(url.Contains) || url.Contains(_parameter.ReturnUrlSubstring)) 
                return;
            
            State = VisualState.Default;
        }

        /// <summary>
        /// The web view's error text replaces the default ErrorMessage. The same text is logged and
        /// sent to analytics as errorId.
        /// </summary>
        public void OnError(string error)
        {
            State = VisualState.Error;
            ErrorMessage = error;

            _logService.LogError(nameof(CheckoutWebViewModel),
                $"WebView Http Error {error}",
                LogType.UserAction,
                SystemType.ECom);
            
            AppAnalytics.AppMetrica.TrackEvent("paymentScreenPaymentError", ("errorId", error));
        }

        /// <summary>
        /// The reload is pushed before State becomes Default. The next navigation's OnPageLoading
        /// sets InProgress again.
        /// </summary>
        public void Retry()
        {
            _reloadSubject.OnNext(Unit.Default);
            State = VisualState.Default;
        }

        /// <summary>
        /// Always reports leaving this screen as impossible, whatever the page state.
        /// </summary>
        public override NavigationPossibilityType OnNavigateFrom() => NavigationPossibilityType.Impossible;
    }
}
