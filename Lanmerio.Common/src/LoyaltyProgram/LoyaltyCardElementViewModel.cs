/*
 * Drives the loyalty card element. On Start it triggers LoadCommand, whose task runs four loaders
 * at the same time to fill the QR code, the point, e-point and stamp balances, the expiring-points
 * text and the delayed-points text. Each loader writes into bindable properties whose setters
 * raise change notifications only when the value differs. A code update from the card manager
 * reloads only the code, without forcing an update. The points and delayed-points commands both
 * forward to OpenPurchasesCommand with different parameters, and every subscription is added to
 * Disposables.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using Lanmerio.Common.LoyaltyProgram.ViewModels.NewLoyaltyCard;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;

namespace Lanmerio.Common.LoyaltyProgram
{
    public class LoyaltyCardElementViewModel : ElementViewModel
    {
        private readonly ILoyaltyManager _loyaltyManager;
        private readonly ILoyaltyCardManager _loyaltyCardManager;
        private readonly IUserContext _userContext;
        private readonly ILoginManager _loginManager;
        private readonly IAdminContext _adminContext;

        /// <summary>
        /// The code and value strings start empty rather than null, so bound text has a value
        /// before the first load.
        /// </summary>
        private string _code = string.Empty;
        private bool _codeAvailable;

        /// <summary>
        /// Points and e-points are visible by default. LoadBalance overwrites EPointsAvailable from
        /// config, while PointsAvailable is never changed in this class.
        /// </summary>
        private bool _pointsAvailable = true;
        private string _points = string.Empty;
        private string _pointDecimals = string.Empty;

        private bool _pointsBurningAvailable;
        private string _pointsBurningText = string.Empty;

        private bool _ePointsAvailable = true;
        private string _ePoints = string.Empty;
        private string _ePointDecimals = string.Empty;

        private bool _delayedPointsAvailable;
        private string _delayedPointsText = string.Empty;

        private bool _marksAvailable;
        private string _marks = string.Empty;
        private string _markDecimals = string.Empty;

        private bool _marksBurningAvailable;
        private bool _isEmployee;
        private bool _employeeInfoVisible;
        /// <summary>
        /// Passed to the balance, expiration and delayed-points requests. LoadCode uses its own
        /// literal 15 instead.
        /// </summary>
        private int _timeout = 15;
        /// <summary>
        /// Chooses which points-burning text LoadBurning builds. It is read only after the
        /// expiration request completes, so it must be set before then to take effect.
        /// </summary>
        private BalanceControlType _balanceControlType;

        public UICommand<MyPurchasesViewModel.Parameter> OpenPurchasesCommand { get; } = new UICommand<MyPurchasesViewModel.Parameter>();
        public UICommand OpenPointsCommand { get; } = new UICommand();
        public UICommand OpenCodeCommand { get; } = new UICommand();
        public UICommand OpenPointsBurningCommand { get; } = new UICommand();
        public UICommand OpenDelayedPointsCommand { get; } = new UICommand();
        public UICommand OpenStampsBurningCommand { get; } = new UICommand();
        public UICommand LoadCommand { get; } = new UICommand();
        public UICommand SwitchEmployeeInfoCommand { get; } = new UICommand();

        public LoyaltyCardElementViewModel(
            ScreenViewModel parentViewModel, 
            ILoyaltyManager loyaltyManager, 
            IUserContext userContext, 
            ILoginManager loginManager, 
            ILoyaltyCardManager loyaltyCardManager, 
            IAdminContext adminContext)
            : base(parentViewModel)
        {
            _loyaltyManager = loyaltyManager;
            _userContext = userContext;
            _loginManager = loginManager;
            _loyaltyCardManager = loyaltyCardManager;
            _adminContext = adminContext;

            // Only elements hosted in LoyaltyTabViewModel can be marked as employee. Profile is
            // dereferenced without a null check, so it must be set at construction.
            IsEmployee = parentViewModel is LoyaltyTabViewModel && _userContext.Profile.IsLanmerioEmployee;

            // PerformDebouncingTask wraps Load, and subscribing here is what makes Trigger calls
            // run it.
            LoadCommand
                .PerformDebouncingTask(Load)
                .Subscribe()
                .AddTo(Disposables);

            // Card code updates reload only the code and pass forceUpdate false, unlike the full
            // Load, which forces it.
            _loyaltyCardManager.CodeUpdatedCommand
                .PerformDebouncingTask(_ => LoadCode(false))
                .Subscribe()
                .AddTo(Disposables);

            // Each trigger flips the employee-info visibility.
            SwitchEmployeeInfoCommand
                .Subscribe(_ => { EmployeeInfoVisible = !EmployeeInfoVisible; })
                .AddTo(Disposables);

            OpenPointsCommand
                .Subscribe(_ =>
                {
                    // Opens purchases with the default parameter, while the delayed-points command
                    // below passes DelayedPoints.
                    OpenPurchasesCommand.Trigger(new MyPurchasesViewModel.Parameter());
                })
                .AddTo(Disposables);

            OpenDelayedPointsCommand
                .Subscribe(_ =>
                {
                    OpenPurchasesCommand.Trigger(new MyPurchasesViewModel.Parameter(QualifiedLoyaltyOperationType.DelayedPoints));
                })
                .AddTo(Disposables);
        }

        public override async Task Start()
        {
            await base.Start();

            // Triggered after base.Start completes, so the first load begins only once the base
            // element has started.
            LoadCommand.Trigger();
        }

        public Task Load()
        {
            // The four loaders run concurrently and write separate properties. The returned task
            // completes when all have finished and faults if any of them throws.
            return Task.WhenAll(LoadCode(), LoadBalance(), LoadBurning(), LoadDelayed());
        }

        public string Code
        {
            get => _code;
            private set
            {
                // Uses a current-culture, case-insensitive comparison. A change only in letter
                // case, such as "ab12" to "AB12", is ignored: it is neither stored nor announced.
                // The same holds for every string property here.
                if (string.Equals(_code, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _code = value;
                RaisePropertyChanged();
            }
        }

        public bool CodeAvailable
        {
            get => _codeAvailable;
            private set
            {
                if (_codeAvailable == value)
                {
                    return;
                }

                _codeAvailable = value;
                RaisePropertyChanged();
            }
        }

        public bool PointsAvailable
        {
            get => _pointsAvailable;
            private set
            {
                if (_pointsAvailable == value)
                {
                    return;
                }

                _pointsAvailable = value;
                RaisePropertyChanged();
            }
        }

        public string Points
        {
            get => _points;
            private set
            {
                if (string.Equals(_points, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _points = value;
                RaisePropertyChanged();
            }
        }

        public string PointDecimals
        {
            get => _pointDecimals;
            private set
            {
                if (string.Equals(_pointDecimals, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _pointDecimals = value;
                RaisePropertyChanged();
            }
        }

        public bool PointsBurningAvailable
        {
            get => _pointsBurningAvailable;
            private set
            {
                if (_pointsBurningAvailable == value)
                {
                    return;
                }

                _pointsBurningAvailable = value;
                RaisePropertyChanged();
            }
        }

        public string PointsBurningText
        {
            get => _pointsBurningText;

            private set
            {
                if (string.Equals(_pointsBurningText, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _pointsBurningText = value;
                RaisePropertyChanged();
            }
        }

        public bool EPointsAvailable
        {
            get => _ePointsAvailable;
            private set
            {
                if (_ePointsAvailable == value)
                {
                    return;
                }

                _ePointsAvailable = value;
                RaisePropertyChanged();
            }
        }

        public string EPoints
        {
            get => _ePoints;
            private set
            {
                if (string.Equals(_ePoints, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _ePoints = value;
                RaisePropertyChanged();
            }
        }

        public string EPointDecimals
        {
            get => _ePointDecimals;
            private set
            {
                if (string.Equals(_ePointDecimals, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _ePointDecimals = value;
                RaisePropertyChanged();
            }
        }

        public bool DelayedPointsAvailable
        {
            get => _delayedPointsAvailable;
            private set
            {
                if (_delayedPointsAvailable == value)
                {
                    return;
                }

                _delayedPointsAvailable = value;
                RaisePropertyChanged();
            }
        }

        public string DelayedPointsText
        {
            get => _delayedPointsText;
            private set
            {
                if (string.Equals(_delayedPointsText, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _delayedPointsText = value;
                RaisePropertyChanged();
            }
        }

        public bool MarksAvailable
        {
            get => _marksAvailable;
            private set
            {
                if (_marksAvailable == value)
                {
                    return;
                }

                _marksAvailable = value;
                RaisePropertyChanged();
            }
        }

        public string Marks
        {
            get => _marks;
            private set
            {
                if (string.Equals(_marks, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _marks = value;
                RaisePropertyChanged();
            }
        }

        public string MarkDecimals
        {
            get => _markDecimals;
            private set
            {
                if (string.Equals(_markDecimals, value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                _markDecimals = value;
                RaisePropertyChanged();
            }
        }

        public bool MarksBurningAvailable
        {
            get => _marksBurningAvailable;
            private set
            {
                if (_marksBurningAvailable == value)
                {
                    return;
                }

                _marksBurningAvailable = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Read straight from config on each access and never announced, so they show whatever
        /// config is current when the view reads them.
        /// </summary>
        public string MarksBurningText => _adminContext.AppConfig?.StampsConfig?.ExpirationInformerText ?? string.Empty;
        public string MarksBurningUrl => _adminContext.AppConfig?.StampsConfig?.ExpirationInformerLink ?? string.Empty;

        public string EmployeeText => "Сотрудник Примерторг";
        public bool IsEmployee
        {
            get => _isEmployee;
            private set
            {
                if (_isEmployee == value)
                {
                    return;
                }

                _isEmployee = value;
                RaisePropertyChanged();
            }
        }

        public string EmployeeInfoText => "Ваш персональный кешбэк 10%";
        public bool EmployeeInfoVisible
        {
            get => _employeeInfoVisible;
            private set
            {
                if (_employeeInfoVisible == value)
                {
                    return;
                }

                _employeeInfoVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Changing it affects only requests started afterwards.
        /// </summary>
        public int Timeout
        {
            get => _timeout;
            set
            {
                if (_timeout == value)
                {
                    return;
                }

                _timeout = value;
                RaisePropertyChanged();
            }
        }

        public BalanceControlType BalanceControlType
        {
            get => _balanceControlType;
            set
            {
                if (_balanceControlType == value)
                {
                    return;
                }

                _balanceControlType = value;
                RaisePropertyChanged();
            }
        }

        private async Task LoadCode(bool forceUpdate = true)
        {
            // The call's return value is ignored, and the code is read from
            // _userContext.LoyaltyCard afterwards.
            await _loyaltyCardManager.GetLoyaltyCard(forceUpdate: forceUpdate, timeoutInSeconds: 15);
            // When the card or its QR code is null, the previous code is kept, so a failed refresh
            // does not blank a code already shown.
            Code = _userContext.LoyaltyCard?.QrCode ?? Code;
            // A code of only whitespace counts as unavailable.
            CodeAvailable = !string.IsNullOrWhiteSpace(Code);
        }

        private async Task LoadBalance()
        {
            var balanceResult = await _loyaltyManager.GetBalanceAsync(Timeout);

            // E-points stay visible when the config or LoyaltyConfig is missing, whereas stamps
            // show only when ShowStampsBalance is explicitly true.
            EPointsAvailable = _adminContext.AppConfig?.LoyaltyConfig?.EPointsBalanceEnabled ?? true;
            MarksAvailable = _adminContext.AppConfig?.StampsConfig?.ShowStampsBalance == true;

            // On failure all three balances show "-" and the point decimals are cleared.
            // MarkDecimals and MarksBurningAvailable keep their old values, and the card-status
            // check is skipped.
            if (balanceResult.IsFailure)
            {
                Points = "-";
                EPoints = "-";
                Marks = "-";

                PointDecimals = string.Empty;
                EPointDecimals = string.Empty;
                return;
            }

            // The (int) cast drops the fraction, and the remainder gives two digits. For example,
            // 123.45 becomes Points "123" and PointDecimals "45", and 7.5 gives "7" and "50".
            Points = $"{(int)balanceResult.Value.PointsAmount}";
            PointDecimals = $"{balanceResult.Value.PointsAmount % 1 * 100:00}";

            EPoints = $"{(int)balanceResult.Value.EPointsAmount}";
            EPointDecimals = $"{balanceResult.Value.EPointsAmount % 1 * 100:00}";

            // Stamps are shown as whole numbers, so MarkDecimals is emptied on every success.
            Marks = $"{(int)balanceResult.Value.MarksAmount}";
            MarkDecimals = string.Empty;
            
            // The stamp-expiry informer needs three things: the config flag, a positive stamp
            // balance and non-empty informer text.
            MarksBurningAvailable = _adminContext.AppConfig?.StampsConfig?.ShowStampsToCurrentUser == true 
                                    && balanceResult.Value.MarksAmount > 0
                                    && !string.IsNullOrEmpty(_adminContext.AppConfig?.StampsConfig?.ExpirationInformerText);

            // Runs after every balance property is set, so the values are in place before either
            // login-manager call. Statuses other than the three closed ones do nothing.
            var cardStatus = balanceResult.Value.CardStatus;
            switch (cardStatus)
            {
                // Emission and owner closures share one path, and a fraud closure goes to
                // OpenCardBlocked.
                case LoyaltyCardStatus.ClosedByEmission:
                case LoyaltyCardStatus.ClosedByOwner:
                {
                    await _loginManager.ProceedLoyaltyRolloutCardOptions();
                    break;
                }
                case LoyaltyCardStatus.ClosedByFraud:
                    await _loginManager.OpenCardBlocked();
                    break;
            }
        }

        private async Task LoadBurning()
        {
            var expirationResult = await _loyaltyManager.GetExpirationPointsAndDate(Timeout);
            // Follows only request success. On failure it becomes false and the previous text is
            // left in place.
            PointsBurningAvailable = expirationResult.IsSuccess;
            if (expirationResult.IsFailure)
            {
                return;
            }

            // The sentence is built from pieces: the amount formatted with "#####0.00", a noun
            // form picked by DeclineNoun from three options, and the date in the culture's
            // month-day pattern "M". Each noun option ends in a space to separate it from the date
            // piece.
            if (BalanceControlType == BalanceControlType.Expired)
            {
                PointsBurningText = $"Потратьте {expirationResult.Value.Points.ToPointsString("#####0.00", true)} " +
                                    $"{GrammarHelper.DeclineNoun(expirationResult.Value.Points, "балл ", "балла ", "баллов ")}" +
                                    $"до {expirationResult.Value.ExpirationDate:M}";
            }

            // Shows the card's last balance update time and date, or a fixed fallback message when
            // the time is null. Any other BalanceControlType leaves the text unchanged.
            if (BalanceControlType == BalanceControlType.Balance)
            {
                var updateTime = _userContext.LoyaltyCard?.LastBalanceUpdateTime;
                PointsBurningText = updateTime != null ? $"Баланс на {updateTime:HH:mm}, {updateTime:dd MMMM}"
                    : "Не удалось загрузить данные";
            }
        }

        private async Task LoadDelayed()
        {
            var delayedResult = await _loyaltyManager.GetDelayedPoints(Timeout);
            // A failed request or an empty list turns the delayed block off and leaves the
            // previous text.
            if (delayedResult.IsFailure)
            {
                DelayedPointsAvailable = false;
                return;
            }

            if (!delayedResult.Value.DelayedPoints.Any())
            {
                DelayedPointsAvailable = false;
                return;
            }

            // Only the first delayed entry's amount is used, even when the list holds several.
            var point = delayedResult.Value.DelayedPoints.First().Points;
            // Delayed points show only when hosted in LoyaltyTabViewModel, but the text below is
            // built in every case.
            DelayedPointsAvailable = ParentViewModel is LoyaltyTabViewModel && delayedResult.Value.DelayedPoints.Any();
            // The verb, adjective and noun each pass three forms to DeclineNoun with the same
            // amount, so the whole phrase is chosen by that one number.
            DelayedPointsText = $"Скоро {GrammarHelper.DeclineNoun(point, "станет", "станут", "станут")} " +
                                $"{GrammarHelper.DeclineNoun(point, "активен", "активны", "активны")} " +
                                $"{point.ToPointsString("#####0.00", true)} " +
                                $"{GrammarHelper.DeclineNoun(point, "балл ", "балла ", "баллов ")}";
        }
    }
}
