/*
 * Forwards ViewPager2 page-change callbacks to optional delegates, so callers supply only the ones
 * they need. Any delegate left null is skipped.
 */
using AndroidX.ViewPager2.Widget;

namespace Lanmerio.Android.Common.UiUtils
{
    public class ViewPager2OnPageChangeCallback : ViewPager2.OnPageChangeCallback
    {
        private readonly Action<int> _pageSelected;
        /// <summary>
        /// The third value is the pixel offset, received as an int and passed on as a float.
        /// </summary>
        private readonly Action<int, float, float> _pageScrolled;
        private readonly Action<int> _pageScrollStateChanged;

        public ViewPager2OnPageChangeCallback(Action<int> pageSelected = default, Action<int, float, float> pageScrolled = default, Action<int> pageScrollStateChanged = default)
        {
            _pageSelected = pageSelected;
            _pageScrolled = pageScrolled;
            _pageScrollStateChanged = pageScrollStateChanged;
        }

        public override void OnPageSelected(int position)
        {
            _pageSelected?.Invoke(position);
        }

        public override void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            _pageScrolled?.Invoke(position, positionOffset, positionOffsetPixels);
        }

        public override void OnPageScrollStateChanged(int state)
        {
            // state is one of ViewPager2's scroll states: idle, dragging or settling.
            _pageScrollStateChanged?.Invoke(state);
        }
    }
}
