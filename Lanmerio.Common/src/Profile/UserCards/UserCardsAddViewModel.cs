/*
 * Runs the add-card screen, which loads a card-tokenization page in an embedded browser. Start
 * asks the cards service for a page URL built around a callback address and sends it out through
 * LoadTokenUrlCommand, or shows a translated error. The view then reports page events:
 * OnPageLoading and OnPageLoaded switch between progress and default states. When a page load hits
 * the callback address, a signal goes out on GoBackCommand. OnError and Retry handle browser
 * failures, and all visible text is exposed through properties that raise change notices.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Networking;
using Lanmerio.Common.Profile.UserCards.DTO;
using AsyncAwaitBestPractices;

namespace Lanmerio.Common.Profile.UserCards
{
    [RequiresAuthorization]
    // ReSharper disable once ClassNeverInstantiated.Global
    public class UserCardsAddViewModel : ScreenViewModel
    {
        /// <summary>
        /// The environment's base URL plus "/createTokenFinish". It is sent to the service, and any
        /// page URL that contains it counts as the end of the flow.
        /// </summary>
        private readonly string _callbackUrl;
        private readonly IUserCardsService _userCardsService;
        private readonly DefaultErrorTranslator _errorTranslator;
        /// <summary>
        /// Matched as a substring, so any URL containing "favicon" is skipped by both page
        /// callbacks.
        /// </summary>
        private readonly string[] _urlsToIgnore = {
            "favicon"
        };

        /// <summary>
        /// Emits the tokenization page URL each time LoadTokenUrl succeeds, so a retry emits again.
        /// </summary>
        private readonly Subject<string> _onLoadTokenUrl = new Subject<string>();
        /// <summary>
        /// Fed by OnRedirectToCallbackUrl; subscribers get it through the debounced GoBackCommand.
        /// </summary>
        private readonly Subject<Unit> _onBack = new Subject<Unit>();
        
        private VisualState _state = VisualState.Default;
        private string _screenTitle = "Новая карта";
        private string _errorMessage = "";
        private string _errorHint = "";
        private string _errorButtonText = "Повторить";


        public UserCardsAddViewModel(IUserCardsService userCardsService, DefaultErrorTranslator defaultErrorTranslator,  CheckoutPaymentSuccessUrlProvider urlProvider, IEnvironmentManager environmentManager)
        {
            _userCardsService = userCardsService;
            _errorTranslator = defaultErrorTranslator;
            _callbackUrl = urlProvider.BaseUrlForEnvironment(environmentManager.CurrentEnvironment) + "/createTokenFinish";
        }
        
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
        
        public string ScreenTitle
        {
            get => _screenTitle;
            private set
            {
                if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
                _screenTitle = value;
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

       
        public string ErrorHint
        {
            get => _errorHint;
            private set
            {
                if (string.Equals(_errorHint, value, StringComparison.Ordinal)) return;
                _errorHint = value;
                RaisePropertyChanged();
            }
        }
        public string ErrorButtonText
        {
            get => _errorButtonText;
            private set
            {
                if (string.Equals(_errorButtonText, value, StringComparison.Ordinal)) return;
                _errorButtonText = value;
                RaisePropertyChanged();
            }
        }
        
        public IObservable<string> LoadTokenUrlCommand => _onLoadTokenUrl;
        /// <summary>
        /// Debounce(300) runs on each subscription, so closely spaced back signals can reach the
        /// view as one.
        /// </summary>
        public IObservable<Unit> GoBackCommand => _onBack.Debounce(300);

        public override async Task Start()
        {
            await base.Start();

            await LoadTokenUrl();
        }

        /// <summary>
        /// Returns true for ignored URLs and for the callback URL, and false for any other page.
        /// </summary>
        public bool OnPageLoading(string url)
        {
            if (_urlsToIgnore.Any(url.Contains))
            {
                return true;
            }

            // The callback path leaves the state InProgress, because OnPageLoaded also skips the
            // callback URL.
            State = VisualState.InProgress;
            
            try
            {
                if (url.Contains(_callbackUrl))
                {
                    AppAnalytics.Firebase.ButtonClick("auth_my_cards_add_card_tap_on_save_card");
                    OnRedirectToCallbackUrl();
                    return true;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return false;
        }

        public void OnRedirectToCallbackUrl()
        {
            _onBack.OnNext(Unit.Default);
        }

        public void OnPageLoaded(string url)
        {
            if (_urlsToIgnore.Any(url.Contains) || url.Contains(_callbackUrl))
            {
                return;
            }

            // A page load finished, so the progress state set in OnPageLoading is cleared. This
            // also replaces an Error state.
            State = VisualState.Default;
        }

        public void OnError(string error)
        {
            State = VisualState.Error;
            ErrorMessage = error;
            // ErrorHint is cleared, and ErrorButtonText stays as it was.
            ErrorHint = "";
        }

        public void Retry()
        {
            // No await here, so Retry returns before the request finishes. The state changes when
            // LoadTokenUrl runs.
            LoadTokenUrl().SafeFireAndForget();
        }

        private async Task LoadTokenUrl()
        {
            State = VisualState.InProgress;
            
            var result =  await _userCardsService.AddCardUrl(_callbackUrl);

            if (result.IsFailure)
            {
                (ErrorMessage, ErrorHint) = _errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            // On success the state stays InProgress until the view reports a loaded page through
            // OnPageLoaded.
            _onLoadTokenUrl.OnNext(result.Value);
        }
    }
}
