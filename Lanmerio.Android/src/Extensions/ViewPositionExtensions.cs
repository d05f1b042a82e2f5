using Android.Views;

namespace Lanmerio.Android.Extensions
{
    public static class ViewPositionExtensions
    {
        /// <summary>
        /// The view's top within the given ancestor: its own Top plus the Tops of the parents up to
        /// (not including) the ancestor.
        /// </summary>
        public static int GetTopRelativeTo(this View view, View ancestor)
        {
            var top = 0;
            var current = view;
            while (current != null && current != ancestor)
            {
                top += current.Top;
                current = current.Parent as View;
            }

            return top;
        }
    }
}
