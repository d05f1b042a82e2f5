/*
 * Runs one action the first time a dialog is cancelled or dismissed, whichever comes first. The
 * _invoked flag ignores later calls, so registering the listener for both events fires the action
 * once.
 */
using System;
using Android.Content;
using Java.Lang;

namespace Lanmerio.Android.Common.UiUtils
{
    public class DialogInterfaceOnDismissListener(Action action) : Java.Lang.Object, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        private readonly Action _action = action;
        private bool _invoked = false;

        public void OnDismiss(IDialogInterface dialog)
        {
            if (_invoked) return;
            _action?.Invoke();
            _invoked = true;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            if (_invoked) return;
            _action?.Invoke();
            _invoked = true;
        }
    }
}
