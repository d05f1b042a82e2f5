namespace Lanmerio.Common.LoyaltyProgram.ViewModels.NewLoyaltyCard
{
    /// <summary>
    /// What the line under the balance shows: the balance update time, or the points about to
    /// expire (Expired on the card element, Expiration on the balance item).
    /// </summary>
    public enum BalanceControlType
    {
        Balance,
        Expired,
        Expiration
    }
}
