namespace Lanmerio.Common.Profile.UserCards
{
    /// <summary>
    /// A saved card's payment scheme, read by name. ACAP and ACGC are internal schemes the card
    /// list hides.
    /// </summary>
    public enum CardSchemeType
    {
        VISA,
        MASTERCARD,
        MIR,
        ACAP,
        ACGC
    }
}
