/*
 * Extension forms of Converter's methods plus the reverse visibility check, so call sites can
 * write flag.BoolToVisible() or 12.DpToPx().
 */
using Android.Views;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Converter's conversions called on the value.
    /// </summary>
    public static class ConverterExtensions
    {
        public static ViewStates BoolToVisible(this bool visible) => Converter.BoolToVisible(visible);

        /// <summary>
        /// Only Visible counts as true; Invisible and Gone both give false.
        /// </summary>
        public static bool VisibilityToBool(this ViewStates visibility) => visibility == ViewStates.Visible;

        public static int DpToPx(this float dp) => Converter.DpToPx(dp);

        public static int DpToPx(this int dp) => Converter.DpToPx(dp);
    }
}
