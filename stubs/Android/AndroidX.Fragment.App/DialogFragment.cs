// Stand-in for AndroidX.Fragment.App.DialogFragment (androidx.fragment): a fragment shown in its own dialog. Show
// adds it to the manager (so it runs the lifecycle at once); its view becomes the dialog's content, the dialog
// is shown at OnStart, and dismissing either the dialog or the fragment removes the fragment.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public const int StyleNormal = 0;
        public const int StyleNoTitle = 1;
        public const int StyleNoFrame = 2;
        public const int StyleNoInput = 3;

        int theme;
        bool cancelable = true;
        bool dismissed = true;
        bool viewDestroyed;

        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public virtual int Theme => theme;

        /// <summary>
        /// Stays true in this stub even when the fragment is added to a container, whereas AndroidX
        /// turns it off at OnCreate in that case.
        /// </summary>
        public bool ShowsDialog { get; set; } = true;

        public bool Cancelable
        {
            get => cancelable;
            set
            {
                cancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public void SetStyle(int style, int theme)
        {
            // The style argument is ignored in this stub, whereas AndroidX keeps it and applies it
            // to the dialog (no title, no frame, no input).
            this.theme = theme;
        }

        public virtual void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            dismissed = false;
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public virtual void ShowNow(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).CommitNow();
        }

        public virtual void Dismiss()
        {
            DismissInternal(false);
        }

        public virtual void DismissAllowingStateLoss()
        {
            DismissInternal(false);
        }

        public Dialog RequireDialog() =>
            Dialog ?? throw new InvalidOperationException($"DialogFragment {this} does not have a Dialog.");

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(RequireContext(), Theme);
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!viewDestroyed)
                DismissInternal(true);
        }

        /// <summary>
        /// Dismisses the dialog (OnDismiss runs, unless the dialog's own dismissal brought us here) and removes
        /// the fragment.
        /// </summary>
        void DismissInternal(bool fromOnDismiss)
        {
            if (dismissed)
                return;
            dismissed = true;
            if (Dialog != null)
            {
                Dialog.SetOnDismissListener(null);
                Dialog.Dismiss();
                if (!fromOnDismiss)
                    OnDismiss(Dialog);
            }
            if (IsAdded)
                ParentFragmentManager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        internal override ViewGroup ViewContainer(ViewGroup container) => ShowsDialog ? null : container;

        internal override void OnBeforeCreateView()
        {
            if (!ShowsDialog)
                return;
            viewDestroyed = false;
            dismissed = false;
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
        }

        internal override void OnViewMade()
        {
            // In this stub, a view that already has a parent is left out of the dialog, whereas
            // AndroidX throws in that case.
            if (Dialog != null && View.Parent == null)
                Dialog.SetContentView(View);
        }

        internal override void OnStarted()
        {
            Dialog?.Show();
        }

        internal override void OnViewDestroyed()
        {
            var dialog = Dialog;
            if (dialog == null)
                return;
            viewDestroyed = true;
            dialog.SetOnDismissListener(null);
            dialog.Dismiss();
            if (!dismissed)
                OnDismiss(dialog);
            Dialog = null;
        }
    }
}
