/*
 * Drives the loyalty card details screen: it exposes the card number, blocked state, QR payload
 * and fixed program texts for binding, and turns button taps into debounced streams that the view
 * layer subscribes to for navigation. On every resume it first asks the wallet manager whether the
 * QR can be added to a wallet, then force-reloads the card to refresh the QR. The card is read
 * live from the shared user context, so the card-derived properties always reflect that context.
 * OnBlockCardSelected adds a subscription that re-raises those properties, so later changes to the
 * context's card reach the view.
 */
using System;
using System.Threading;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Wallet;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Feedback;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels
{
    public class LoyaltyCardDetailsViewModel : ScreenViewModel
    {
        private const int RefreshQrIntervalMs = 180000;

        /// <summary>
        /// The click handlers below feed these subjects. The view sees them only through the
        /// Debounce(300) wrappers, never directly.
        /// </summary>
        private readonly Subject<Unit> _navigateToCantScan = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToCardBlockOptions = new Subject<Unit>();
        private readonly Subject<InfoPageViewModel.Parameter> _navigateToLoyaltyRules = new Subject<InfoPageViewModel.Parameter>();
        private readonly Subject<Unit> _close = new Subject<Unit>();
        private VisualState _state = VisualState.Default;

        private readonly INavigationService _navigationService;
        private readonly ILoyaltyCardManager _loyaltyCardManager;
        private readonly IUserContext _userContext;
        private readonly ILogService _logService;
        private readonly IWalletManager _walletManager;
        private readonly IInfoMessageService _infoMessageService;
        private readonly IFeedbackContactsProvider _feedbackContactsProvider;

        private CancellationTokenSource _cts;
        private System.Timers.Timer _timer;
        private bool _saveToWalletEnabled;
        private string _qrCode;
        private bool _isNotInternetConnectionVisible;

        public LoyaltyCardDetailsViewModel(
            INavigationService navigationService,
            IUserContext userContext,
            ILoyaltyCardManager loyaltyCardManager,
            ILogService logService,
            IWalletManager walletManager,
            IInfoMessageService infoMessageService,
            IFeedbackContactsProvider feedbackContactsProvider)
        {
            _navigationService = navigationService;
            _userContext = userContext;
            _loyaltyCardManager = loyaltyCardManager;
            _logService = logService;
            _walletManager = walletManager;
            _infoMessageService = infoMessageService;
            _feedbackContactsProvider = feedbackContactsProvider;
        }

        /// <summary>
        /// Each read of this property builds a new debounced sequence over the same subject, so a
        /// subscriber should read it once and keep that subscription.
        /// </summary>
        public IObservable<Unit> NavigateToCantScanCommand => _navigateToCantScan.Debounce(300);

        public IObservable<Unit> NavigateToCardBlockOptionsCommand => _navigateToCardBlockOptions.Debounce(300);

        public IObservable<InfoPageViewModel.Parameter> NavigateToLoyaltyRulesCommand => _navigateToLoyaltyRules.Debounce(300);

        public IObservable<Unit> CloseCommand => _close.Debounce(300);

        /// <summary>
        /// The setter raises PropertyChanged only on a real change. OnSaveToWalletClick sets
        /// InProgress around the wallet call and then sets it back to Default.
        /// </summary>
        public VisualState State
        {
            get => this._state;
            private set
            {
                if (_state == value)
                {
                    return;
                }

                this._state = value;
                this.RaisePropertyChanged();
            }
        }

        public string ScreenTitle => "Подробнее о карте АШАН";

        /// <summary>
        /// The wording depends on the card's status, so this must be re-raised whenever the
        /// context's card changes, as the subscription in OnBlockCardSelected does.
        /// </summary>
        public string CardNumberLabel => IsCardBlocked ? "Карта заблокирована" : "Номер вашей карты";

        /// <summary>
        /// The result always starts with the "№ " prefix. With no card or no number, the result is
        /// just that prefix.
        /// </summary>
        public string CardNumber => "№ " + (LoyaltyCard?.CardNumber?.GetCardNumberFormatted() ?? string.Empty);

        public string QrCode
        {
            get => _qrCode;
            private set
            {
                // Equal values raise nothing, so reloading an identical QR causes no rebinding.
                // Null and empty are compared as different values.
                if (string.Equals(_qrCode, value, StringComparison.CurrentCulture))
                {
                    return;
                }

                this._qrCode = value;
                this.RaisePropertyChanged();
            }
        }

        public string BlockCardLabel => "Заблокировать карту";

        /// <summary>
        /// This is false when the user context has no card, because a null status never equals
        /// Blocked.
        /// </summary>
        public bool IsCardBlocked => LoyaltyCard?.CardStatus == LoyaltyCardStatus.Blocked;

        public bool IsNotInternetConnectionVisible
        {
            get => this._isNotInternetConnectionVisible;
            private set
            {
                if (_isNotInternetConnectionVisible == value)
                {
                    return;
                }
                this._isNotInternetConnectionVisible = value;

                // SaveToWalletEnabled is computed from this flag, so its notification is raised
                // together with this one.
                this.RaisePropertyChanged(nameof(SaveToWalletEnabled));
                this.RaisePropertyChanged();
            }
        }

        /* === Info block === */

        public string CallCenterPhone => _feedbackContactsProvider.Phone.GetPhoneNumberFormatted();

        public string CallCenterDescription => "Телефон контактного центра АШАН\nКруглосуточно, бесплатно по России";

        public string CantScanQrTitle => "Не считывается карта лояльности?";

        public string CantScanQrDescription => "Свяжитесь с нами удобным способом и сообщите о проблеме";

        public string PointsIncomeRulesTitle => "Получайте кешбэк баллами";

        public string PointsIncomeRules => "- Возвращаем баллами до 70% от стоимости товаров со специальными ценниками" +
                                           Environment.NewLine + Environment.NewLine +
                                           "- Начисляем эксклюзивные 5% за товары с фирменной птичкой АШАН красного и золотого цвета";

        public string PointsSpendingRulesTitle => "Тратьте баллы";

        public string PointsSpendingRules => "- Оплачивайте до 99% стоимости покупок баллами" +
                                             Environment.NewLine + Environment.NewLine +
                                             "- 1 балл = 1 рубль";

        public string LoyaltyProgramRulesLabel => "Правила программы Лояльности";

        public string CardIsBlockedLabel => "Карта заблокирована";

        /// <summary>
        /// All three conditions must hold: the wallet manager allowed adding, the card is not
        /// blocked, and no connection warning is visible. For example, a wallet that is available
        /// plus a Blocked card gives false.
        /// </summary>
        public bool SaveToWalletEnabled => _saveToWalletEnabled && !IsCardBlocked && !IsNotInternetConnectionVisible;

        protected override string ScreenName => "loyalty_card_details";

        /// <summary>
        /// This is read on every access and not cached, so each card-derived property uses whatever
        /// card the user context holds at that moment.
        /// </summary>
        private LoyaltyCardEntity LoyaltyCard => _userContext.LoyaltyCard;

        public override async Task OnResumed()
        {
            await base.OnResumed();

            _logService.LogInfo(nameof(LoyaltyCardDetailsViewModel), "Открыт экран деталей карты лояльности", LogType.UserAction, SystemType.MobileApp);
            // The wallet check runs before the card reload, so the wallet button is updated even
            // if the reload is slow or fails.
            _saveToWalletEnabled = await _walletManager.CanAddLoyaltyQr();
            RaisePropertyChanged(nameof(SaveToWalletEnabled));

            // forceReload asks for a fresh card on every resume. CancellationToken.None means
            // leaving the screen does not stop the request. On failure, the QR already shown is
            // kept.
            Result<LoyaltyCardEntity, DomainError> getCardResult = await _loyaltyCardManager.GetLoyaltyCard(CancellationToken.None, forceReload: true);
            if (getCardResult.IsSuccess)
            {
                // A card without a QR becomes an empty string, not null.
                QrCode = getCardResult.Value.QrCode ?? string.Empty;
            }
        }

        public async Task OnSaveToWalletClick()
        {
            // The state returns to Default as soon as the wallet call finishes, whatever its
            // result.
            State = VisualState.InProgress;
            AppAnalytics.AppMetrica.AddLoyaltyCardToWallet();

            var isSaved = await _walletManager.AddLoyaltyQr();

            State = VisualState.Default;

            // After a successful save, availability is queried again, so the button turns off if
            // the manager no longer allows adding. On failure only a snackbar is shown, and the
            // flag keeps its old value.
            if (isSaved)
            {
                var canAdd = await _walletManager.CanAddLoyaltyQr();
                _saveToWalletEnabled = canAdd;
                RaisePropertyChanged(nameof(SaveToWalletEnabled));
                return;
            }

            _infoMessageService.ShowSnackbar("Сохранение не удалось. Попробуйте снова", SnackbarImage.Error);
        }

        public void OnCallCenterButtonClick()
        {
            AppAnalytics.Firebase.ButtonClick("info_call", ScreenName);
            _navigationService.CallToLanmerioSupport();
        }

        public void OnCantScanQrButtonClick()
        {
            AppAnalytics.Firebase.ButtonClick("loyalty_card_cant_scan", ScreenName);
            _navigateToCantScan.OnNext(Unit.Default);
        }

        public void OnBlockCardSelected()
        {
            AppAnalytics.Firebase.ButtonClick("loyality_tap_on_block_card", ScreenName);
            // StartWith emits the current card at once, so the dependent properties are re-raised
            // immediately and then again on every later card change. The subscription lives until
            // CloseDisposable is disposed, and every call to this method adds another one.
            _userContext.OnPropertyChanges(x => x.LoyaltyCard).StartWith(_userContext.LoyaltyCard)
                .Subscribe((_) =>
                {
                    RaisePropertyChanged(nameof(IsCardBlocked));
                    RaisePropertyChanged(nameof(CardIsBlockedLabel));
                    RaisePropertyChanged(nameof(CardNumberLabel));
                    RaisePropertyChanged(nameof(SaveToWalletEnabled));
                })
                .AddTo(CloseDisposable);
            // Navigation is signalled only after the subscription exists, so a card change made
            // while the next screen is open is still observed.
            _navigateToCardBlockOptions.OnNext(Unit.Default);
        }

        /// <summary>
        /// This always opens the info page with the loyalty policy type.
        /// </summary>
        public void OnLoyaltyProgramRulesClickAsync() => _navigateToLoyaltyRules.OnNext(new InfoPageViewModel.Parameter(InfoType.LoyaltyPolicy));

        public void OnClose() => _close.OnNext(Unit.Default);
    }
}
