/*
 * Keeps touches on one view: each event stops the parent from intercepting, goes to the view's own
 * handler, and is reported as consumed.
 */
using System;
using Android.Views;

namespace Lanmerio.Android.Common.UiUtils
{
    public class BlockingTouchInterceptor : Java.Lang.Object, View.IOnTouchListener
    {
        public bool OnTouch(View v, MotionEvent e)
        {
            v.Parent?.RequestDisallowInterceptTouchEvent(true);
            v.OnTouchEvent(e);
            return true;
        }
    }
}
