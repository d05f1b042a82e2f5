/*
 * Shared base for screens that give away loyalty points or marks. Start loads the balance for the
 * subclass's PointsType into AvailableBalance and refreshes the texts built from it.
 * DoTransferAsync asks for confirmation, marks State busy while the overridable TransferAsync
 * runs, and reports whether the transfer succeeded.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Extensions;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Abstract
{
    public abstract class LoyaltyBaseTransferViewModel : ScreenViewModel
    {
        private VisualState _state;
        protected int AvailableBalance;

        public LoyaltyBaseTransferViewModel(ILoyaltyManager loyaltyManager, IInfoMessageService infoMessageService)
        {
            LoyaltyManager = loyaltyManager;
            InfoMessageService = infoMessageService;
        }

        protected ILoyaltyManager LoyaltyManager { get; }
        protected IInfoMessageService InfoMessageService { get; }

        public VisualState State
        {
            get => _state;
            protected set
            {
                // Notifies only on a real change.
                if (_state == value)
                    return;

                _state = value;

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Any type other than Marks gets the points title.
        /// </summary>
        public string ScreenTitle =>
            PointsType == LoyaltyPointType.Marks
                ? "Подарить марки"
                : "Подарить баллы";

        /// <summary>
        /// Whole number with a fixed .00 suffix: a balance of 150 gives 150.00 followed by the word
        /// form that GetLoyaltyPointsDeclined returns for that count and type.
        /// </summary>
        public string AvailableToTransferAmountText =>
            $"{AvailableBalance}.00 {AvailableBalance.GetLoyaltyPointsDeclined(PointsType)}";

        public string AvailableToTransferText => "вы можете перевести";

        public AttributedText AvailablePointsAmountFormattedHint =>
            new AttributedText("Доступно для перевода: {0}", $"{AvailableBalance} {AvailableBalance.GetLoyaltyPointsDeclined(PointsType)}");

        protected abstract LoyaltyPointType PointsType { get; }

        #region async overrides

        public override async Task Start()
        {
            await base.Start();

            await LoadAvailableBalanceAsync();
        }

        protected virtual async Task LoadAvailableBalanceAsync()
        {
            State = VisualState.InProgress;

            var balanceResult = await LoyaltyManager.GetBalanceAsync();
            // On failure the previous AvailableBalance stays (0 before the first load), and only
            // the busy state is cleared.
            if (balanceResult.IsFailure)
            {
                State = VisualState.Default;
                return;
            }

            // Any type other than Points reads the marks balance. decimal.ToInt32 truncates toward
            // zero, so 12.9 becomes 12, and it throws OverflowException beyond the int range.
            AvailableBalance = PointsType == LoyaltyPointType.Points
                ? decimal.ToInt32(balanceResult.Value.PointsAmount)
                : decimal.ToInt32(balanceResult.Value.MarksAmount);

            // AvailableBalance is a plain field, so the texts derived from it must be announced by
            // hand.
            RaisePropertyChanged(nameof(AvailableToTransferAmountText));
            RaisePropertyChanged(nameof(AvailablePointsAmountFormattedHint));

            State = VisualState.Default;
        }

        protected virtual async Task<bool> DoTransferAsync(int amount)
        {
            var confirmationResult = await InfoMessageService.ShowDialogAsync(
                $"Вы уверены, что хотите перевести " +
                $"{(PointsType == LoyaltyPointType.Points ? "баллы" : "марки")}?",
                string.Empty,
                new AlertButton {Title = "Да", Type = ActionType.Positive},
                new AlertButton {Title = "Отмена", Type = ActionType.Negative});

            // A null dialog result counts as cancellation, so only an explicit positive answer
            // goes ahead.
            if (confirmationResult?.Type != ActionType.Positive)
                return false;

            State = VisualState.InProgress;

            var isSuccessfull = await TransferAsync(amount);

            State = VisualState.Default;

            if (!isSuccessfull)
                return false;

            return true;
        }

        /// <summary>
        /// By default does nothing and reports success; subclasses override it to carry out the
        /// transfer.
        /// </summary>
        protected virtual Task<bool> TransferAsync(int amount)
        {
            return Task.FromResult(true);
        }

        #endregion async overrides
    }
}
