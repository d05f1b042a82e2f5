namespace Lanmerio.Common.Analytics
{
    /// <summary>
    /// The screen a New Year game was started from.
    /// </summary>
    public enum NewYearGamePlayPosition
    {
        Home,
        Loyalty
    }
}
