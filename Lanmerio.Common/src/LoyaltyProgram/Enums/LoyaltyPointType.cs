namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// What a transfer screen moves: points or marks (stamps).
    /// </summary>
    public enum LoyaltyPointType
    {
        Points,
        Marks
    }
}
