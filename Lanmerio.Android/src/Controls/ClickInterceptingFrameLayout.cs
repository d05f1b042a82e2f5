using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// A frame that reports every touch that starts inside it before its children get it (a screen
    /// uses it to close an open edit when the user taps elsewhere); the touch still goes on to the
    /// children.
    /// </summary>
    [Register("lanmerio.ClickInterceptingFrameLayout")]
    public class ClickInterceptingFrameLayout : FrameLayout
    {
        public ClickInterceptingFrameLayout(Context context) : this(context, null)
        {
        }

        public ClickInterceptingFrameLayout(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public event Action<MotionEvent>? ClickIntercepted;

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down)
            {
                ClickIntercepted?.Invoke(ev);
            }

            return base.OnInterceptTouchEvent(ev);
        }
    }
}
