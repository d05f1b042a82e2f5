/*
 * Lets a delegate act as a view touch listener. Its return value tells Android whether the touch
 * was consumed.
 */
using System;
using Android.Views;

namespace Lanmerio.Android.Common.UiUtils
{
    internal class ViewOnTouchListener(Func<View, MotionEvent, bool> callback) : Java.Lang.Object, View.IOnTouchListener
    {
        private Func<View, MotionEvent, bool> _callback = callback;

        public bool OnTouch(View v, MotionEvent e) => _callback(v, e);
    }
}
