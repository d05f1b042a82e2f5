/*
 * Drives the web view screen that hosts the New Year game. Start and OnReload both run LoadGame,
 * which fetches a game token and either shows a translated error or emits the game URL for the
 * view to load. While the page runs, Loading decides for each navigation whether universal links,
 * the catalog, the web view or the system browser takes it, and OnMessageReceived acts on page
 * messages. Output reaches the view through subjects exposed as command observables and through
 * the bindable State and error properties.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.NewYearGame.DTO;
using Lanmerio.Common.UniversalLinks;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.NewYearGame
{
    public class NewYearGameViewModel : ScreenViewModel
    {
        private readonly IAdminContext _adminContext;
        private readonly INewYearGameService _gameService;
        private readonly IEnvironmentManager _environmentManager;
        private readonly IErrorTranslator _errorTranslator;
        private readonly IUniversalLinksService _universalLinksService;
        private readonly IDeviceService _deviceService;
        private readonly IDataBroker _dataBroker;

        private readonly Subject<Unit> _onClose = new Subject<Unit>();
        private readonly Subject<Unit> _onReload = new Subject<Unit>();
        private readonly Subject<string> _onLoadUrl = new Subject<string>();
        private readonly Subject<string> _onPostMessage = new Subject<string>();
        private readonly Subject<BrokerToken> _onOpenCategory = new Subject<BrokerToken>();
        private readonly Subject<string> _openSystemBrowser = new Subject<string>();

        private UICommand prepareDelayedNavigationCommand = new UICommand();


        public (string, string)? GameCredentials = ("1", "qwe");

        public NewYearGameViewModel(
            IAdminContext adminContext,
            IEnvironmentManager environmentManager,
            INewYearGameService gameService,
            DefaultErrorTranslator defaultErrorTranslator,
            IUniversalLinksService universalLinksService,
            IDeviceService deviceService,
            IDataBroker dataBroker)
        {
            _adminContext = adminContext;
            _gameService = gameService;
            _environmentManager = environmentManager;
            _errorTranslator = defaultErrorTranslator;
            _universalLinksService = universalLinksService;
            _deviceService = deviceService;
            _dataBroker = dataBroker;

            // Read once and without null checks, so AppConfig and its GameConfig must be set
            // before the screen is built; Loading compares links against this value.
            GameUrl = adminContext.AppConfig.GameConfig.Url;

            // Retry taps run LoadGame through PerformDebouncingTask, and the subscription is tied
            // to CloseDisposable so it ends with the screen.
            _onReload
                .PerformDebouncingTask(LoadGame)
                .Subscribe()
                .AddTo(CloseDisposable);

        }

        public IObservable<string> LoadUrlCommand => _onLoadUrl.Debounce();
        public IObservable<string> PostMessageCommand => _onPostMessage.Debounce();
        public IObservable<Unit> CloseCommand => _onClose.Debounce();
        public IObservable<BrokerToken> OpenCategoryCommand => _onOpenCategory.Debounce();
        public IObservable<string> OpenSystemBrowserCommand => _openSystemBrowser.Debounce();

        public UICommand PrepareDelayedNavigationCommand
        {
            get => prepareDelayedNavigationCommand;
            private set
            {
                if (Equals(prepareDelayedNavigationCommand, value)) return;

                prepareDelayedNavigationCommand = value;
                RaisePropertyChanged();
            }
        }
        #region Screen status

        private VisualState _state;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;
        
        public string GameUrl { get; }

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

        public string BackButtonText => "Назад";
        public string ErrorButtonText => "Повторить";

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

        #endregion

        public override async Task Start()
        {
            await base.Start();
            await LoadGame();
        }

        /// <summary>
        /// Default shows the game, InProgress is set while a token is fetched, and Error shows
        /// ErrorTitle and ErrorMessage.
        /// </summary>
        public enum VisualState
        {
            Default = 0,
            Error,
            InProgress
        }

        public async Task LoadGame()
        {
            State = VisualState.InProgress;

            var tokenResult = await _gameService.NewYearGameToken();
            string url;
            // On failure no URL is emitted; the translator turns the domain error into the title
            // and message shown in the Error state.
            if (tokenResult.IsFailure)
            {
                State = VisualState.Error;
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(tokenResult.Error);
                return;
            }

            State = VisualState.Default;
            // The token becomes the sessionId parameter and the channel is fixed to M, as in the
            // UserData message; since "?" is appended directly, the configured URL must not
            // already hold a query string. Example: token abc gives <Url>?sessionId=abc&channel=M.
            url = _adminContext.AppConfig.GameConfig.Url + "?sessionId=" + tokenResult.Value + "&channel=M";

            _onLoadUrl.OnNext(url);
        }

        public override Task OnPaused()
        {
            base.OnPaused();

            // When the screen pauses, the page gets the serialized Pause action message.
            _onPostMessage.OnNext(NewYearGameMessageHelper.GetMessage(NewYearGameActionType.Pause));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns true when the app deals with the URL itself and false to let the web view load
        /// it. Checks run in order: universal links, catalog pages, pages under GameUrl, and
        /// anything else goes to the system browser.
        /// </summary>
        public bool Loading(string url)
        {
            if (_universalLinksService.ShouldHandleLink(url))
            {
                _universalLinksService.HandleLink(url);

                // After a universal link is handled, iOS closes this screen directly, while other
                // platforms trigger PrepareDelayedNavigationCommand.
                if (_deviceService.IsiOS)
                {
                    _onClose.OnNext(Unit.Default);
                }
                else
                {
                    PrepareDelayedNavigationCommand.Trigger();
                }

                return true;
            }

            if (url.ContainsIgnoreCase("www.lanmerio.ru/catalog", StringComparison.OrdinalIgnoreCase))
            {
                // The slug is the last non-empty segment after splitting on '/', with hyphens then
                // turned into underscores; for example .../catalog/new-year-toys/ gives
                // new-year-toys and then new_year_toys.
                var slug = url.Split('/').Where(x => !string.IsNullOrWhiteSpace(x)).Last();

                if (!string.IsNullOrWhiteSpace(slug))
                {
                    _onOpenCategory.OnNext(
                        _dataBroker.Push(
                            new CatalogProductsViewModel.Parameter(
                                title: "Новый год",
                                slug: slug.Replace('-', '_'),
                                productsToLoad: ProductsToLoad.ByCategory)));
                    return true;
                }
            }

            // Only URLs containing GameUrl stay in the web view, so the game's own pages load in
            // place.
            if (url.ContainsIgnoreCase(GameUrl, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // Everything else opens outside the app and is reported as handled.
            _openSystemBrowser.OnNext(url);
            return true;
        }

        public void Finished(string url)
        {
        }

        /// <summary>
        /// Sets the Error state with fixed texts instead of translated ones, so OnReload can retry
        /// through LoadGame.
        /// </summary>
        public void OnError()
        {
            State = VisualState.Error;
            ErrorTitle = "Упс! Что-то пошло не так.";
            ErrorMessage = "Небольшие технические проблемы,\nпопробуйте обновить экран.";
        }

        public void OnReload()
        {
            _onReload.OnNext(Unit.Default);
        }

        /// <summary>
        /// Invalid JSON is dropped. Ready needs no action, WriteClipboard copies the page's text to
        /// the clipboard without awaiting, Close closes the screen, and any other action is
        /// ignored.
        /// </summary>
        public void OnMessageReceived(string message)
        {
            var dto = NewYearGameMessageHelper.GetDTO(message);
            if (dto is null) return;

            switch (dto.Type)
            {
                case NewYearGameActionType.Ready:
                    break;

                case NewYearGameActionType.WriteClipboard:
                    Clipboard.SetTextAsync(dto.ClipboardContent).SafeFireAndForget();
                    break;

                case NewYearGameActionType.Close:
                    _onClose.OnNext(Unit.Default);
                    break;
            }
        }

        public void OnCloseClick()
        {
            _onClose.OnNext(Unit.Default);
        }
    }
}
