namespace Lanmerio.Common.AdminTool.Models
{
    /// <summary>
    /// One Lottie popup of the game. Offsets are in dp from the close button's corner.
    /// </summary>
    public class GameAnimation
    {
        public string AnimationUrl { get; set; }
        public GameAnimationPosition Position { get; set; }
        public bool CloseButtonEnabled { get; set; }
        public string CloseButtonImageUrl { get; set; }
        public GameAnimationClosePosition ClosePosition { get; set; }
        public int CloseButtonHorizontalOffset { get; set; }
        public int CloseButtonVerticalOffset { get; set; }
        public string CloseAnimationUrl { get; set; }
    }
}
