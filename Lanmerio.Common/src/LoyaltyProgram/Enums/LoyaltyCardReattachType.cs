namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// Why the card options are shown: a first activation, blocking the card and attaching
    /// another, after a block, or reattaching a virtual card.
    /// </summary>
    public enum LoyaltyCardReattachType
    {
        Activate,
        BlockAndReatach,
        AfterBlock,
        ReattachVirtual
    }
}
