namespace Lanmerio.Common.Analytics
{
    /// <summary>
    /// What the user tapped to start a New Year game.
    /// </summary>
    public enum NewYearGamePlayType
    {
        Bubble,
        Popup
    }
}
