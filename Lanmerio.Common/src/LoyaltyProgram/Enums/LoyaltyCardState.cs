namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// Whether the user has a working loyalty card. Unknown when the server could not say.
    /// </summary>
    public enum LoyaltyCardState
    {
        Unknown,
        Active,
        NotRollout,
        Blocked
    }
}
