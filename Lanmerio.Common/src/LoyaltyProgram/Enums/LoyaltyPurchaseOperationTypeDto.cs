namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// The operation type of a history entry as the loyalty server sends it; PurchaseItemViewModel
    /// turns it into a QualifiedLoyaltyOperationType of the same name.
    /// </summary>
    public enum LoyaltyPurchaseOperationTypeDto
    {
        Undefined,
        Purchase,
        Order,
        Accrual,
        ExpressAccrual,
        ExpressPurchase,
        CouponAccrual,
        CouponPurchase,
        RegistrationBonus,
        BirthdayBonus,
        Loyalty,
        WriteOffByRequest,
        Transfer,
        TransferCanceled,
        PointsRecieved,
        PointsGivenAway,
        PointsCorrected,
        PointsExpired,
        StampsRecieved,
        StampsGivenAway,
        StampsExpired,
        StampsCorrecred
    }
}
