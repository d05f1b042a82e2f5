namespace Lanmerio.Common.DynamicFeedback
{
    /// <summary>
    /// The case a feedback screen is opened for from outside; 0 is no case.
    /// </summary>
    public enum ForCase
    {
        Return = 1
    }
}
