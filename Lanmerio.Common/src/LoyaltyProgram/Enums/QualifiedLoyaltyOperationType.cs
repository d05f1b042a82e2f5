namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// The kind of a loyalty history entry, as the history screens show and filter it.
    /// </summary>
    public enum QualifiedLoyaltyOperationType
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
        StampsCorrecred,
        DelayedPoints
    }
}
