namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// Where the registration trigger was opened from; it picks the step one texts (loyalty or
    /// Lanmerio Pay popup texts).
    /// </summary>
    public enum LoyaltyTriggerSource
    {
        Loyalty,
        LanmerioPay
    }
}
