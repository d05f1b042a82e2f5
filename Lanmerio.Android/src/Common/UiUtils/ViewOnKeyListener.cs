/*
 * Forwards view key events to a delegate. With a null delegate, the key is reported as not
 * handled.
 */
using System;
using Android.Views;

namespace Lanmerio.Android.Common.UiUtils
{
    public class ViewOnKeyListener(Func<View, Keycode, KeyEvent, bool> action) : Java.Lang.Object, View.IOnKeyListener
    {
        private readonly Func<View, Keycode, KeyEvent, bool> _action = action;

        public bool OnKey(View v, Keycode keyCode, KeyEvent e) => _action?.Invoke(v, keyCode, e) ?? false;
    }
}
