// Stand-in for Android.Content.IDialogInterface, its listeners and DialogClickEventArgs (Mono.Android):
// what a dialog offers its callers, and the callbacks it makes.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
    [Register("android/content/DialogInterface", DoNotGenerateAcw = true)]
    public interface IDialogInterface : IJavaObject
    {
        void Cancel();

        void Dismiss();
    }

    [Register("android/content/DialogInterface$OnClickListener", DoNotGenerateAcw = true)]
    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    [Register("android/content/DialogInterface$OnCancelListener", DoNotGenerateAcw = true)]
    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    [Register("android/content/DialogInterface$OnDismissListener", DoNotGenerateAcw = true)]
    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    [Register("android/content/DialogInterface$OnShowListener", DoNotGenerateAcw = true)]
    public interface IDialogInterfaceOnShowListener : IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }

    [Register("android/content/DialogInterface$OnKeyListener", DoNotGenerateAcw = true)]
    public interface IDialogInterfaceOnKeyListener : IJavaObject
    {
        bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e);
    }

    /// <summary>
    /// Which button of a dialog was clicked (DialogInterface.BUTTON_*).
    /// </summary>
    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}
