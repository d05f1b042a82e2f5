namespace Lanmerio.Common.Navigation
{
    /// <summary>
    /// A screen's answer to whether the user may navigate away from it.
    /// </summary>
    public enum NavigationPossibilityType
    {
        Possible,
        Impossible,
        NotPossible
    }
}
