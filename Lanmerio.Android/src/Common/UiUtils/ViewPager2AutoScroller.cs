/*
 * Advances a ViewPager2 one page at a time on a timer that starts at construction. The first move
 * comes after one interval and later moves follow each interval, on the main thread. After the
 * last page it jumps to InitialPosition(). As a touch listener it stops on finger-down, restarts
 * after InterruptedDelay on finger-up or cancel, and consumes every touch.
 */
using AndroidX.ViewPager2.Widget;
using Lanmerio.Common.Helpers;
using System.Reactive.Linq;
using MotionEvent = Android.Views.MotionEvent;
using MotionEventActions = Android.Views.MotionEventActions;
using View = Android.Views.View;

namespace Lanmerio.Android.Common.UiUtils
{
    public class ViewPager2AutoScroller : Java.Lang.Object, View.IOnTouchListener
    {
        private readonly ViewPager2 _viewPager;

        private IDisposable _autoScrollDisposable;

        public ViewPager2AutoScroller(ViewPager2 viewPager)
        {
            _viewPager = viewPager;

            // Property initializers have already run, so this uses the default 3 seconds. A later
            // change to Interval takes effect on the next Start.
            Start(Interval);
        }

        public Func<int> InitialPosition { get; set; } = () => 0;

        public TimeSpan Interval { get; set; } = TimeSpan.FromSeconds(3);

        public TimeSpan InterruptedDelay { get; set; } = TimeSpan.FromSeconds(3);

        public void Start(TimeSpan? initialInterval = default)
        {
            // Stopping first means repeated Start calls never leave two timers moving pages.
            Stop();

            // With the defaults, pages move at 3 s, 6 s, 9 s and so on. Interval is read here, so
            // the period is fixed until the next Start.
            _autoScrollDisposable = Observable
                .Timer(initialInterval ?? Interval)
                .Concat(Observable.Interval(Interval))
                .ObserveOn(MainThread.Scheduler)
                .Subscribe(_ =>
                {
                    var currentPosition = _viewPager.CurrentItem;

                    var newPosition = currentPosition < _viewPager.Adapter.ItemCount - 1
                        ? currentPosition + 1
                        : InitialPosition();

                    // Only forward moves are animated. With 5 pages at position 4, the move to
                    // InitialPosition 0 jumps without animation.
                    _viewPager.SetCurrentItem(newPosition, newPosition > currentPosition);
                });
        }

        public void Stop()
        {
            _autoScrollDisposable?.Dispose();
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    Stop();

                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    Start(InterruptedDelay);

                    break;
            }

            // Returning true marks every touch as handled, so a view using this as its touch
            // listener skips its own OnTouchEvent.
            return true;
        }
    }
}
