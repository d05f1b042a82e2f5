/*
 * Lets a delegate act as a dialog key listener. The delegate's return value decides whether the
 * key counts as handled.
 */
using System;
using Android.Content;
using Android.Views;
using Java.Lang;

namespace Lanmerio.Android.Common.UiUtils
{
    public class DialogOnKeyListener(Func<IDialogInterface, Keycode, KeyEvent, bool> action) : Java.Lang.Object, IDialogInterfaceOnKeyListener
    {
        private readonly Func<IDialogInterface, Keycode, KeyEvent, bool> _action = action;

        public bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e) => _action(dialog, keyCode, e);
    }
}
