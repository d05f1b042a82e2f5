using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.SafeEntrance.Managers;
using AsyncAwaitBestPractices;

namespace Lanmerio.Common.Splash
{
    /// <summary>
    /// The start screen. It loads the app config and syncs the shop's receiving method, then opens
    /// the main screen; while it works, a signed-in user sees the loyalty card's barcode. A failed
    /// load shows the error with a retry and, when the card is known, a button to show the card.
    /// A signed-in user with the safe entrance on is asked for the PIN instead of the main screen;
    /// an employee without it is offered to turn it on.
    /// </summary>
    public class SplashViewModel : ScreenViewModel
    {
        private readonly IAdminContext _adminContext;
        private readonly IUserContext _userContext;
        private readonly IEcomContext _ecomContext;
        private readonly IErrorTranslator _errorTranslator;
        private readonly ISafeEntranceManager _safeEntranceManager;

        private readonly Subject<Unit> _openMainScreen = new Subject<Unit>();
        private readonly Subject<Unit> _openQRCode = new Subject<Unit>();
        private readonly Subject<Unit> _openAskForExtraSafeScreen = new Subject<Unit>();
        private readonly Subject<Unit> _openSafeEntranceScreen = new Subject<Unit>();
        private readonly Subject<string> _cacheAnimation = new Subject<string>();
        private readonly Subject<string> _uncacheAnimation = new Subject<string>();

        private VisualState _state = VisualState.None;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public SplashViewModel(IAdminContext adminContext, IUserContext userContext, IEcomContext ecomContext, IErrorTranslator errorTranslator,
            ISafeEntranceManager safeEntranceManager)
        {
            _safeEntranceManager = safeEntranceManager;
            _adminContext = adminContext;
            _userContext = userContext;
            _ecomContext = ecomContext;
            _errorTranslator = errorTranslator;
        }

        public enum VisualState
        {
            None,
            ConnectionError,
            QrCodeError
        }

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public IObservable<Unit> OpenMainScreenCommand => _openMainScreen;
        public IObservable<Unit> OpenQRCodeCommand => _openQRCode;
        public IObservable<Unit> OpenAskForExtraSafeScreenCommand => _openAskForExtraSafeScreen;
        public IObservable<Unit> OpenSafeEntranceScreenCommand => _openSafeEntranceScreen;
        public IObservable<string> CacheAnimationCommand => _cacheAnimation;
        public IObservable<string> UncacheAnimationCommand => _uncacheAnimation;

        /// <summary>
        /// The animation the admin tool set for the start screen, if any.
        /// </summary>
        public string CustomSplashAnimationUrl => (_adminContext as AdminContext)?.CustomSplashAnimationKey ?? string.Empty;
        public bool IsCustomSplashAnimationEnabled => !string.IsNullOrWhiteSpace(CustomSplashAnimationUrl);

        public string QrCode => _userContext.Authorized ? _userContext.LoyaltyCard?.QrCode ?? string.Empty : string.Empty;
        public bool IsQrCodeEmpty => string.IsNullOrEmpty(QrCode);
        public bool IsQRCodeButtonVisible => !IsQrCodeEmpty;

        public string LoyaltyCardSubText => "Покажите штрихкод на кассе, чтобы получить баллы";
        public string LoyaltyCardSubTextForSmallDisplays => "Покажите штрихкод на кассе";
        public string QRCodeButtonText => "Показать карту";
        public string RetryButtonText => "Повторить";

        public string ErrorTitle
        {
            get => _errorTitle;
            private set => SetProperty(ref _errorTitle, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public override async Task Start()
        {
            await base.Start();
            await Load();
        }

        public void OnRetryClick() => Load().SafeFireAndForget();

        public void OnQRCodeClick()
        {
            if (!IsQrCodeEmpty)
                _openQRCode.OnNext(Unit.Default);
        }

        private async Task Load()
        {
            State = VisualState.None;

            var config = await _adminContext.SyncAppConfig().ConfigureAwait(false);
            if (config.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(config.Error);
                State = VisualState.ConnectionError;
                return;
            }

            // The shop and receiving method must be known before the main screen shows prices.
            await _ecomContext.SyncReceiveMethodQueued().ConfigureAwait(false);

            if (_userContext.Authorized && _safeEntranceManager.IsSafeEntranceEnabled)
                _openSafeEntranceScreen.OnNext(Unit.Default);
            else if (_userContext.Authorized && _userContext.Profile?.IsLanmerioEmployee == true)
                _openAskForExtraSafeScreen.OnNext(Unit.Default);
            else
                _openMainScreen.OnNext(Unit.Default);
        }
    }
}
