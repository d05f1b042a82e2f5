/*
 * Wraps one LoyaltyProgramPurchase for the history feed. The constructor translates its operation
 * type into QualifiedLoyaltyOperationType once, and the display strings are derived from that type
 * and from the stored amounts, time and point counts. MyPurchasesViewModel filters and groups
 * these items and opens details only for those where IsOrderOrPurchase holds.
 */
using System;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems
{
    /// <summary>
    /// One operation in the loyalty history feed.
    /// </summary>
    public class PurchaseItemViewModel : FeedItemViewModel
    {
        public PurchaseItemViewModel(LoyaltyProgramPurchase loyaltyProgramPurchase)
        {
            LoyaltyProgramPurchase = loyaltyProgramPurchase;
            // The source type is matched by its string form, so a name present in both enums maps
            // across, case-sensitively. Any other name falls back to Undefined.
            OperationType = Enum.TryParse(loyaltyProgramPurchase.OperationType.ToString(), out QualifiedLoyaltyOperationType type)
                ? type
                : QualifiedLoyaltyOperationType.Undefined;
        }

        public LoyaltyProgramPurchase LoyaltyProgramPurchase { get; }

        /// <summary>
        /// Fixed at construction, so later changes to the source operation type are not reflected.
        /// </summary>
        public QualifiedLoyaltyOperationType OperationType { get; }

        public string TransactionId => LoyaltyProgramPurchase.TransactionId.ToString();

        public int? StoreExternalId => LoyaltyProgramPurchase.StoreExternalId;

        public bool IsOrderOrPurchase =>
            OperationType == QualifiedLoyaltyOperationType.Order || OperationType == QualifiedLoyaltyOperationType.Purchase;

        /// <summary>
        /// Undefined, and any type without its own case, fall to the generic label.
        /// </summary>
        public string OperationName => OperationType switch
        {
            QualifiedLoyaltyOperationType.Purchase => "Покупка в магазине",
            QualifiedLoyaltyOperationType.Order => "Заказ",
            QualifiedLoyaltyOperationType.Accrual => "Начисление баллов",
            QualifiedLoyaltyOperationType.ExpressAccrual => "Начисление экспресс-баллов",
            QualifiedLoyaltyOperationType.ExpressPurchase => "Покупка с экспресс-баллами",
            QualifiedLoyaltyOperationType.CouponAccrual => "Начисление по купону",
            QualifiedLoyaltyOperationType.CouponPurchase => "Покупка по купону",
            QualifiedLoyaltyOperationType.RegistrationBonus => "Бонус за регистрацию",
            QualifiedLoyaltyOperationType.BirthdayBonus => "Бонус ко дню рождения",
            QualifiedLoyaltyOperationType.Loyalty => "Списание баллов",
            QualifiedLoyaltyOperationType.WriteOffByRequest => "Списание по запросу",
            QualifiedLoyaltyOperationType.Transfer => "Перевод в благотворительный фонд",
            QualifiedLoyaltyOperationType.TransferCanceled => "Отмена перевода",
            QualifiedLoyaltyOperationType.PointsRecieved => "Получение баллов",
            QualifiedLoyaltyOperationType.PointsGivenAway => "Перевод баллов",
            QualifiedLoyaltyOperationType.PointsCorrected => "Корректировка баллов",
            QualifiedLoyaltyOperationType.PointsExpired => "Сгорание баллов",
            QualifiedLoyaltyOperationType.StampsRecieved => "Получение марок",
            QualifiedLoyaltyOperationType.StampsGivenAway => "Перевод марок",
            QualifiedLoyaltyOperationType.StampsExpired => "Сгорание марок",
            QualifiedLoyaltyOperationType.StampsCorrecred => "Корректировка марок",
            QualifiedLoyaltyOperationType.DelayedPoints => "Неактивные баллы",
            _ => "Операция"
        };

        /// <summary>
        /// Formatted with two decimals and the current culture's separators, followed by the ruble
        /// sign.
        /// </summary>
        public string Amount => $"{LoyaltyProgramPurchase.Total:N2} ₽";

        /// <summary>
        /// Operations flagged time-only show just hours and minutes. Others show day, month,
        /// four-digit year and time.
        /// </summary>
        public string FormattedTime => LoyaltyProgramPurchase.IsOperationTimeOnly
            ? $"{LoyaltyProgramPurchase.OperationTime:HH:mm}"
            : $"{LoyaltyProgramPurchase.OperationTime:dd.MM.yyyy HH:mm}";

        /// <summary>
        /// These flags hide zero counts. Any nonzero value, gain or loss, is shown.
        /// </summary>
        public bool HasPoints => LoyaltyProgramPurchase.Points != 0;
        public bool HasEPoints => LoyaltyProgramPurchase.EPoints != 0;
        public bool HasStamps => LoyaltyProgramPurchase.Stamps != 0;

        /// <summary>
        /// Example: 12.5 gives "+12.50", -3 gives "-3.00" and 0 gives "0.00", though the Has flags
        /// hide zero values.
        /// </summary>
        public string Points => Signed(LoyaltyProgramPurchase.Points);
        public string EPoints => Signed(LoyaltyProgramPurchase.EPoints);
        public string Stamps => Signed(LoyaltyProgramPurchase.Stamps);

        /// <summary>
        /// A "+" before gains; losses keep their minus.
        /// </summary>
        private static string Signed(decimal value) => value > 0 ? $"+{value:N2}" : $"{value:N2}";
    }
}
