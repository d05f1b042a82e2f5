/*
 * Names the side a dot moves towards in an animated control.
 */
namespace Lanmerio.Android.Controls
{
    public enum DotDirection
    {
        Left,
        Right
    }
}
