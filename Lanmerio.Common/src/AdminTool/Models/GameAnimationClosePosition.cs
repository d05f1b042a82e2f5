namespace Lanmerio.Common.AdminTool.Models
{
    /// <summary>
    /// The corner the close button is pinned to.
    /// </summary>
    public enum GameAnimationClosePosition
    {
        TopLeft,
        TopRight
    }
}
