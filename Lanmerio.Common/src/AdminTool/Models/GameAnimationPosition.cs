namespace Lanmerio.Common.AdminTool.Models
{
    /// <summary>
    /// Where the animation sits on the screen.
    /// </summary>
    public enum GameAnimationPosition
    {
        Top,
        Center,
        Bottom
    }
}
