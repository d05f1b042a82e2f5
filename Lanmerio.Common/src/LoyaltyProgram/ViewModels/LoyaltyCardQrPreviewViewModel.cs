/*
 * Drives the loyalty card QR preview screen. Start shows the cached card's QR first. Then, unless
 * that card is blocked, it requests a fresh card and shows or hides the no-internet banner
 * depending on the outcome. One CancellationTokenSource, created in the constructor, is shared by
 * both loads and is cancelled when the close or advantages command fires. The constructor
 * subscribes the UI commands: advantages branches to employee or regular details, and
 * save-to-wallet runs through PerformDebouncingTask. Wallet availability is re-queried on every
 * resume.
 */
using System;
using System.Threading;
using System.Reactive;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Cashback.Wallet;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels
{
    public class LoyaltyCardQrPreviewViewModel : ScreenViewModel
    {
        /// <summary>
        /// Records which entry point opened the screen. Its only use here is the analytics call on
        /// each resume.
        /// </summary>
        public class Parameter
        {
            public readonly OpenedFrom From;

            public Parameter(OpenedFrom from)
            {
                From = from;
            }
        }

        public enum VisualState
        {
            Default,
            InProgress
        }

        public enum OpenedFrom
        {
            ErrorScreen,
            HomeTab,
            LoyaltyTab,
            Drive
        }

        private Parameter _parameter;

        private readonly ILoyaltyCardManager _loyaltyCardManager;
        private readonly IUserContext _userContext;
        private readonly IWalletManager _walletManager;
        private readonly IInfoMessageService _infoMessageService;

        private CancellationTokenSource _cts;
        private bool _saveToWalletEnabled;

        private bool _isNotInternetConnectionVisible;
        private string _qrCode;
        private VisualState _state;
        private bool _isEmployee;

        public LoyaltyCardQrPreviewViewModel(
            IUserContext userContext,
            ILoyaltyCardManager loyaltyCardManager,
            IWalletManager walletManager,
            IInfoMessageService infoMessageService,
            Parameter parameter = null)
        {
            // With no parameter, the screen is reported as opened from ErrorScreen.
            _parameter = parameter ?? new Parameter(OpenedFrom.ErrorScreen);
            _userContext = userContext;
            _loyaltyCardManager = loyaltyCardManager;
            _walletManager = walletManager;
            _infoMessageService = infoMessageService;

            // This source is created once and never replaced, so after a cancel its token stays
            // cancelled for the rest of this instance.
            _cts = new CancellationTokenSource();
            // Employee status is read only here, so a later profile change does not update
            // IsEmployee.
            IsEmployee = _userContext.Profile.IsLanmerioEmployee;

            CloseCommand
                .Subscribe((_) =>
                {
                    StopScreenProcesses();
                })
                .AddTo(CloseDisposable);

            // Loads are cancelled before navigating. Employees trigger the employee details
            // command, and everyone else triggers the regular one.
            ShowAdvantagesCommand
                .Subscribe((_) =>
                {
                    StopScreenProcesses();

                    AppAnalytics.AppMetrica.TapLoyaltyOnDetails();

                    if (IsEmployee)
                    {
                        OpenEmployeeDetailsCommand.Trigger();
                        return;
                    }
                    OpenDetailsCommand.Trigger();
                })
                .AddTo(CloseDisposable);

            // Subscribe without handlers only activates the pipeline that runs SaveToWallet. The
            // subscription ends when CloseDisposable is disposed.
            SaveToWalletCommand
                .PerformDebouncingTask(_ => SaveToWallet())
                .Subscribe()
                .AddTo(CloseDisposable);
        }

        public UICommand CloseCommand { get; private set; } = new UICommand();

        public UICommand ShowAdvantagesCommand { get; private set; } = new UICommand();

        public UICommand SaveToWalletCommand { get; private set; } = new UICommand();

        public UICommand OpenDetailsCommand { get; private set; } = new UICommand();

        public UICommand OpenEmployeeDetailsCommand { get; private set; } = new UICommand();

        public string ScreenTitle => "Карта АШАН";

        public string YourLoyaltyCard => "Ваша карта лояльности";

        public string CardAdvantages => "Преимущества вашей карты АШАН >";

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

                this.RaisePropertyChanged(nameof(SaveToWalletEnabled));
                this.RaisePropertyChanged();
            }
        }

        public string NoInternetConnectionTitle => "Отсутствует подключение к интернету";

        public string NoInternetConnectionDescription => "В данный момент списание баллов недоступно, но баллы за покупку будут начислены.";

        public bool IsCardBlocked => LoyaltyCard?.CardStatus == LoyaltyCardStatus.Blocked;

        public string CardIsBlockedText => "Карта заблокирована";

        public string YourCardNumber => "Номер вашей карты лояльности";

        public string CardNumber => LoyaltyCard?.CardNumber?.GetCardNumberFormatted() ?? string.Empty;

        public string QrCode
        {
            get => _qrCode;
            private set
            {
                if (string.Equals(_qrCode, value, StringComparison.CurrentCulture))
                {
                    return;
                }

                this._qrCode = value;
                this.RaisePropertyChanged();
            }
        }

        public string CloseButtonText => "Закрыть";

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

        public bool IsEmployee
        {
            get => this._isEmployee;
            private set
            {
                if (_isEmployee == value)
                {
                    return;
                }
                this._isEmployee = value;

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the details screen, a blocked card does not disable saving here. Only wallet
        /// availability and the connection banner are checked.
        /// </summary>
        public bool SaveToWalletEnabled => _saveToWalletEnabled && !IsNotInternetConnectionVisible;

        private LoyaltyCardEntity LoyaltyCard => _userContext.LoyaltyCard;

        public override async Task Start()
        {
            await base.Start();

            // The QR loads once per Start, while wallet availability is refreshed on every resume.
            await LoadQrCode();
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            AppAnalytics.Firebase.Screen("loyalty_card_qr_preview");
            AppAnalytics.AppMetrica.OpenQrTapped(_parameter.From);
            _saveToWalletEnabled = await _walletManager.CanAddLoyaltyQr();
            RaisePropertyChanged(nameof(SaveToWalletEnabled));
        }

        /// <summary>
        /// Unlike the details screen, success here does not re-query availability. The flag changes
        /// only on the next resume.
        /// </summary>
        private async Task SaveToWallet()
        {
            State = VisualState.InProgress;

            var isSaved = await _walletManager.AddLoyaltyQr();

            State = VisualState.Default;

            if (!isSaved)
            {
                _infoMessageService.ShowSnackbar("Сохранение не удалось. Попробуйте снова", SnackbarImage.Error);
            }
        }

        private async Task LoadQrCode()
        {
            // The cached card goes first so a QR appears without waiting for the network. The
            // cached status also decides the blocked check below.
            await LoadCachedQrCode();

            // For a blocked card the fresh request is skipped, so the cached QR stays and the
            // banner keeps its current value.
            if (IsCardBlocked)
            {
                return;
            }

            await LoadFreshQrCode();
        }

        private async Task LoadCachedQrCode()
        {
            // forceReload false lets the manager answer from its cache. A failure leaves QrCode
            // unchanged.
            var getCardResult = await _loyaltyCardManager.GetLoyaltyCard(_cts.Token, forceReload: false);
            if (getCardResult.IsSuccess)
            {
                QrCode = getCardResult.Value.QrCode ?? string.Empty;
                return;
            }
        }

        private async Task LoadFreshQrCode()
        {
            var getCardResult = await _loyaltyCardManager.GetLoyaltyCard(_cts.Token, forceReload: true, 3);
            if (getCardResult.IsSuccess)
            {
                // Success hides the banner, which lets wallet saving turn on again if the wallet
                // allows it. It also replaces the cached QR with the fresh one.
                IsNotInternetConnectionVisible = false;
                RaisePropertyChanged(nameof(IsNotInternetConnectionVisible));
                RaisePropertyChanged(nameof(SaveToWalletEnabled));
                QrCode = getCardResult.Value.QrCode ?? string.Empty;
                return;
            }

            // Only a ConnectionError shows the banner. Any other failure leaves both the banner
            // and the cached QR as they were.
            if (getCardResult.IsFailure && getCardResult.Error is ConnectionError)
            {
                IsNotInternetConnectionVisible = true;
                RaisePropertyChanged(nameof(IsNotInternetConnectionVisible));
                RaisePropertyChanged(nameof(SaveToWalletEnabled));
                return;
            }
        }

        private void StopScreenProcesses()
        {
            // Both the close and advantages handlers call this before the screen is left.
            _cts.Cancel();
        }
    }
}
