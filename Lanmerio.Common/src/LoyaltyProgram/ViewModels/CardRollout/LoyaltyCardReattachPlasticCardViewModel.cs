/*
 * Backs the screen where a user enters a plastic loyalty card's number and CVC so that the current
 * card is blocked and reissued against that plastic card. Entered text, validation and the
 * resulting card entity live in an AttachCardInfoViewModelComponent; this view model forwards its
 * values and raises the property changes the view needs. Start must run first, because it wires
 * the SignUp requests to SignUpAsync and captures the profile. SignUpAsync calls
 * BlockAndReissueCardAsync, maps each kind of error to a message or a visual state, and on success
 * refreshes balance and card data before emitting ShowSuccessfullyReattachedCommand.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.LoyaltyProgram.Errors;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Component;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.Interactors;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout
{
    public class LoyaltyCardReattachPlasticCardViewModel : ScreenViewModel
    {
        private readonly IUserContext _userContext;
        private readonly ILoyaltyCardManager _loyaltyCardManager;
        private readonly ProfileInteractor _profileInteractor;
        private readonly IInfoMessageService _infoMessageService;

        /// <summary>
        /// Holds the entered number and CVC, their validation flags and hints, and the Entity
        /// stored into the user context after a successful reattach.
        /// </summary>
        private readonly AttachCardInfoViewModelComponent _cardInfoComponent = new AttachCardInfoViewModelComponent();

        private readonly ILoyaltyManager _loyaltyManager;
        private readonly UrlNavigationHandler _urlNavigationHandler;

        /// <summary>
        /// A Subject keeps no values for later subscribers, so SignUp calls made before Start has
        /// subscribed are dropped.
        /// </summary>
        private readonly Subject<Unit> _signUpSubject = new Subject<Unit>();
        private readonly Subject<Unit> _openCardScanner = new Subject<Unit>();
        private readonly Subject<LoyaltyCardReattachPlasticCardNavigationParameter> _showSuccessfullyReattached = new Subject<LoyaltyCardReattachPlasticCardNavigationParameter>();

        private ProfileModel _profileModel;
        private LoyaltyCardReattachPlasticCardNavigationParameter _reattachNavigationParameter;

        private VisualState _state = VisualState.Default;

        public LoyaltyCardReattachPlasticCardViewModel(
            LoyaltyCardReattachPlasticCardNavigationParameter reattachNavigationParameter,
            IUserContext userContext,
            ILoyaltyCardManager loyaltyCardManager,
            ProfileInteractor profileInteractor,
            IInfoMessageService infoMessageService,
            ILoyaltyManager loyaltyManager,
            UrlNavigationHandler urlNavigationHandler)
        {
            _userContext = userContext;
            _loyaltyCardManager = loyaltyCardManager;
            _profileInteractor = profileInteractor;
            _infoMessageService = infoMessageService;
            _loyaltyManager = loyaltyManager;
            _urlNavigationHandler = urlNavigationHandler;

            _reattachNavigationParameter = reattachNavigationParameter;
        }

        public string ScreenTitle => "Укажите данные карты";

        public VisualState State
        {
            get => _state;
            private set
            {
                // The equality guard keeps repeated assignments of the same state from raising
                // PropertyChanged again.
                if (_state == value) return;

                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        public string CloseButtonTitle => "Закрыть";

        public string ErrorTitle => "Добавить пластиковую карту";


        public string ConnectionErrorText => _loyaltyManager.ConnectionErrorText;
        public string ConnectionErrorImage => _loyaltyManager.ConnectionErrorImage;

        /// <summary>
        /// The subtitle shows only when this screen was opened to add plastic to an existing
        /// virtual card (ReattachVirtual), not for AfterBlock or other types.
        /// </summary>
        public bool IsSubtitleVisible => _reattachNavigationParameter.ReattachType == LoyaltyCardReattachType.ReattachVirtual;
        public string Subtitle => "Добавьте пластиковую карту к\nвиртуальной — это удобно!";

        public string CardNumberTitle => _cardInfoComponent.CardNumberTitle;

        public string CardNumberText
        {
            get => _cardInfoComponent.CardNumberText;
            set
            {
                // The ordinal comparison against the component's current text stops a binding that
                // echoes the same value back from raising change notifications again.
                if (String.Equals(CardNumberText, value, StringComparison.Ordinal)) return;
                _cardInfoComponent.CardNumberText = value;
                RaisePropertyChanged(nameof(CardNumberText));
            }
        }

        public string CardNumberValidationHint => _cardInfoComponent.CardNumberValidationHint;

        public bool IsCardNumberValid => _cardInfoComponent.IsCardNumberValid;

        public string CardCvcTitle => _cardInfoComponent.CardCvcTitle;

        public string CardCvcText
        {
            get => _cardInfoComponent.CardCvcText;
            set
            {
                if (String.Equals(CardCvcText, value, StringComparison.Ordinal)) return;
                _cardInfoComponent.CardCvcText = value;
                // The button's enabled state depends on whether a CVC has been entered, so it is
                // re-raised on every CVC change.
                RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
                RaisePropertyChanged(nameof(CardCvcText));
            }
        }
         
         public string CardCvcValidationHint => _cardInfoComponent.CardCvcValidationHint;


        public bool IsCardCvcValid => _cardInfoComponent.IsCardCvcValid;

        public string CardCvcHintPopupTitle => _cardInfoComponent.CardCvcHintPopupTitle;

        /// <summary>
        /// All four conditions must hold: a number that is valid but not yet entered still leaves
        /// the button disabled, as does an entered CVC that fails validation.
        /// </summary>
        public bool IsSignUpButtonEnabled => IsCardNumberValid && IsCardCvcValid && _cardInfoComponent.IsCardNumberEntered && _cardInfoComponent.IsCardCvcEntered;

        public string SignUpButtonTitle => "Активировать";

        public IObservable<Unit> OpenCardScannerCommand => _openCardScanner.Debounce(300);

        public IObservable<LoyaltyCardReattachPlasticCardNavigationParameter> ShowSuccessfullyReattachedCommand => 
            _showSuccessfullyReattached.Debounce(300);

        public string LoyaltyCardNumberMask => PersonalCabinetConstants.LoyaltyCardNumberMask;
        public int LoyaltyCardCvcLength => 3;

        public override async Task Start()
        {
            await base.Start();

            // Each SignUp emission is handed to SignUpAsync, and the subscription is added to
            // CloseDisposable so that it ends with the screen.
            _signUpSubject
                .PerformDebouncingTask(
                    SignUpAsync,
                    scheduler: null)
                .Subscribe()
                .AddTo(CloseDisposable);
            
            // The profile is read once at Start; SignUpAsync checks this snapshot, not the live
            // context.
            _profileModel = _userContext.Profile;
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            AppAnalytics.AppMetrica.OpenLoyaltyAddCard();
        }

        /// <summary>
        /// Finishing input lets the component validate and possibly rewrite the number, so the view
        /// is told to refresh the text, its validity and the button state together.
        /// </summary>
        public void OnFinishCardNumberInput()
        {
            _cardInfoComponent.OnFinishCardNumberInput();

            RaisePropertyChanged(nameof(IsCardNumberValid));
            RaisePropertyChanged(nameof(CardNumberText));
            RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        }

        public void OnFinishCardCvcInput()
        {
            _cardInfoComponent.OnFinishCardCvcInput();

            RaisePropertyChanged(nameof(IsCardCvcValid));
            RaisePropertyChanged(nameof(CardCvcText));
            RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        }

        public void OnOpenCardScanner()
        {
            _openCardScanner.OnNext(Unit.Default);
        }

        public void SignUp()
        {
            _signUpSubject.OnNext(Unit.Default);
        }

        private async Task SignUpAsync()
        {
            // InProgress is set before the profile check so the view shows progress at once;
            // without a profile the state goes straight back to Default and no request is made.
            State = VisualState.InProgress;

            if (_profileModel is null)
            {
                State = VisualState.Default;
                return;
            }

            var isReattached = await PerformReattachCallAsync();

            if (isReattached)
            {
                // Balance and card are refreshed in parallel, and both must finish before the
                // context is updated and the success navigation is emitted; the card returned by
                // GetLoyaltyCard is not used here.
                await Task.WhenAll(
                    _loyaltyManager.GetBalanceAsync(15),
                    _loyaltyCardManager.GetLoyaltyCard(CancellationToken.None, true, 15)
                );
                // The context's loyalty card comes from the component's Entity, not from the
                // refreshed card result above.
                _userContext.LoyaltyCard = _cardInfoComponent.Entity;
                _showSuccessfullyReattached.OnNext(_reattachNavigationParameter);
            }
        }
        
        private async Task<bool> PerformReattachCallAsync()
        {
            // The number and CVC are sent exactly as they are held by the component at the time of
            // the call.
            var isNotBlockedResult = await _loyaltyCardManager.BlockAndReissueCardAsync(
                CardNumberText,
                CardCvcText
            );

            // On success the method returns without changing State, so the screen stays InProgress
            // while SignUpAsync refreshes data and navigates.
            if (isNotBlockedResult.IsSuccess) return true;
            
            // The specific error types are checked before the general failure, so they get their
            // own message and a Default state instead of the Error state.
            if (isNotBlockedResult.Error is CvvOrCardNumberInvalid)
            {
                _infoMessageService.ShowSnackbar("Некорректный номер карты или CVV-код", SnackbarImage.Error);
                State = VisualState.Default;
                return false;
            }

            if (isNotBlockedResult.Error is CardNumberDuplicateError)
            {
                _infoMessageService.ShowAlert("Ошибка активации", "Данная карта уже активирована и привязана к вашему номеру телефона. Если вы хотите добавить новую карту, введите её данные",
                    new[] { new AlertButton { Title = "ОК", Type = ActionType.Destructive } });
                State = VisualState.Default;
                return false;
            };

            // Any other failure switches the screen to the Error state, where the connection error
            // text and image from the loyalty manager are available to the view.
            if (isNotBlockedResult.IsFailure) {
                State = VisualState.Error;
                return false;
            }

            State = VisualState.Default;
            return true;
        }

        /// <summary>
        /// Link handling is delegated entirely to the URL navigation handler.
        /// </summary>
        public void HandleLink(string url)
        {
            _urlNavigationHandler.HandleUrl(url);
        }
    }
}
