/*
 * Shows or hides a "go to top" button based on how a RecyclerView scrolls. Scrolling up by a fifth
 * of the screen height shows it, scrolling down by a twentieth hides it, and reaching offset 0
 * hides it. Scroll motion only counts once the list is at least one screen height from the top.
 * The button's state is read from the view, and changed only through the two caller-supplied
 * actions. Call SetAutoScrollingToTop before a programmatic scroll to the top, so the upward
 * motion it causes does not bring the button back.
 */
using AndroidX.RecyclerView.Widget;
using View = Android.Views.View;
using Xamarin.Essentials;

namespace Lanmerio.Android.Common.ScrollListeners
{
    internal sealed class GoToTopButtonScrollListener : RecyclerView.OnScrollListener
    {
        private const float ScreenMultiplierToShowButton = 0.2f;
        private const float ScreenMultilpierToHideButton = 0.05f;

        /// <summary>
        /// Main display height in pixels, read once. For a 2000 px display the button shows after
        /// 400 px of upward scrolling and hides after 100 px of downward scrolling.
        /// </summary>
        private readonly double _screenHeight = DeviceDisplay.MainDisplayInfo.Height;

        private View _button;
        private readonly Action _buttonShowAction;
        private readonly Action _buttonHideAction;

        /// <summary>
        /// While set, upward motion is not counted. It is cleared at offset 0 or by any downward
        /// scroll.
        /// </summary>
        bool _isAutoScrollingToTop;

        /// <summary>
        /// Scroll distances in pixels since the last show or hide. Both are reset when either
        /// threshold fires.
        /// </summary>
        int _scrollUpDistance;
        int _scrollDownDistance;

        bool IsButtonVisible => _button.Visibility == global::Android.Views.ViewStates.Visible;

        public GoToTopButtonScrollListener(View button, Action buttonShowAction, Action buttonHideAction)
        {
            if (button == null
                || buttonShowAction == null
                || buttonHideAction == null)
            {
                throw new ArgumentNullException();
            }

            _button = button;
            _buttonShowAction = buttonShowAction;
            _buttonHideAction = buttonHideAction;
        }

        public void SetAutoScrollingToTop() => _isAutoScrollingToTop = true;

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            int verticalOffset = recyclerView.ComputeVerticalScrollOffset();
            // Back at the very top, the auto-scroll flag has done its job and the button is
            // hidden.
            if (verticalOffset == 0)
            {
                _isAutoScrollingToTop = false;
                HideButtonIfNeeded();
            }
            else if (verticalOffset >= _screenHeight)
            {
                // A dy of zero falls into CheckScrollUp, where it adds nothing to the distance.
                if (dy > 0)
                {
                    CheckScrollDown(dy);
                }
                else
                {
                    CheckScrollUp(dy);
                }
            }
        }

        private void HideButtonIfNeeded()
        {
            if (IsButtonVisible)
            {
                _buttonHideAction();
            }
        }

        private void CheckScrollDown(int dy)
        {
            _isAutoScrollingToTop = false;
            // Downward distance only builds up while the button is shown.
            if (!IsButtonVisible)
            {
                return;
            }

            _scrollDownDistance += dy;

            if (_scrollDownDistance < _screenHeight * ScreenMultilpierToHideButton)
            {
                return;
            }

            _buttonHideAction();

            _scrollUpDistance = 0;
            _scrollDownDistance = 0;
        }

        private void CheckScrollUp(int dy)
        {
            if (IsButtonVisible || _isAutoScrollingToTop)
            {
                return;
            }

            // dy is negative when scrolling up, so its magnitude is added.
            _scrollUpDistance += Math.Abs(dy);

            if (_scrollUpDistance < _screenHeight * ScreenMultiplierToShowButton)
            {
                return;
            }

            _buttonShowAction();

            _scrollUpDistance = 0;
            _scrollDownDistance = 0;
        }
    }
}
