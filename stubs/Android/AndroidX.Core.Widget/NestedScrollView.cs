// Stand-in for AndroidX.Core.Widget (androidx.core): NestedScrollView (scrolling goes to the view's own scroll
// position; nothing is measured) and TextViewCompat.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void SmoothScrollTo(int x, int y)
        {
            // Jumps at once in this stub, without AndroidX's animation.
            ScrollTo(x, y);
        }

        public bool FullScroll(int direction)
        {
            // Only Up moves in this stub; AndroidX also scrolls Down to the bottom.
            if (direction == (int)FocusSearchDirection.Up)
                ScrollTo(ScrollX, 0);
            return true;
        }
    }

    public static class TextViewCompat
    {
        public static void SetTextAppearance(TextView textView, int resId)
        {
        }
    }
}
