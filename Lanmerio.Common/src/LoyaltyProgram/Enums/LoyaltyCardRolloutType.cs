namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// The loyalty card a registration issues: a virtual card, or a plastic one the user holds.
    /// </summary>
    public enum LoyaltyCardRolloutType
    {
        Virtual,
        Plastic
    }
}
