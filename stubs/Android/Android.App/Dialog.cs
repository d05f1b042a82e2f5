// Stand-in for Android.App.Dialog and AlertDialog with its Builder (Mono.Android): a window over the
// activity. Showing one puts it in AndroidHost.Dialogs and its content view in a window, and calls its show
// listener; dismissing takes them out and calls the dismiss listener; PerformClick on an alert's button does
// what a tap does.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        Window window;
        bool created;
        IDialogInterfaceOnShowListener showListener;
        IDialogInterfaceOnDismissListener dismissListener;
        IDialogInterfaceOnCancelListener cancelListener;

        public Dialog(Context context) : this(context, 0)
        {
        }

        /// <summary>
        /// themeResId is ignored here; Android applies that theme to the dialog.
        /// </summary>
        public Dialog(Context context, int themeResId)
        {
            Context = context;
        }

        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public Window Window => window ??= new Window(Context);

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public bool CanceledOnTouchOutside { get; private set; } = true;

        public string Title { get; private set; }

        /// <summary>
        /// The listener SetOnKeyListener gave, which hears Back before the dialog does.
        /// </summary>
        public IDialogInterfaceOnKeyListener OnKeyListener { get; private set; }

        /// <summary>
        /// The root of the view tree SetContentView set.
        /// </summary>
        public View ContentView { get; private set; }

        /// <summary>
        /// Always null here; Android returns the view that has focus in the dialog.
        /// </summary>
        public View CurrentFocus => null;

        public event EventHandler ShowEvent;

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
        {
            ContentView = view;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView?.FindViewById<T>(id);
        }

        public void SetTitle(string title)
        {
            Title = title;
        }

        public virtual void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        public virtual void SetCanceledOnTouchOutside(bool cancel)
        {
            CanceledOnTouchOutside = cancel;
        }

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener)
        {
            showListener = listener;
        }

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener)
        {
            dismissListener = listener;
        }

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
        {
            cancelListener = listener;
        }

        public void SetOnKeyListener(IDialogInterfaceOnKeyListener onKeyListener)
        {
            OnKeyListener = onKeyListener;
        }

        public virtual void Create()
        {
            if (created)
                return;
            created = true;
            OnCreate(null);
        }

        public virtual void Show()
        {
            if (IsShowing)
                return;
            Create();
            IsShowing = true;
            ViewRoot.Attach(ContentView);
            OnStart();
            AndroidHost.DialogShown(this);
            showListener?.OnShow(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// IsShowing stays true and no listener runs, so a later Show returns at once. In Android a
        /// hidden dialog reports that it is not showing, and show makes it visible again.
        /// </summary>
        public virtual void Hide()
        {
            AndroidHost.DialogDismissed(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            ViewRoot.Detach(ContentView);
            OnStop();
            AndroidHost.DialogDismissed(this);
            dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnBackPressed()
        {
            if (Cancelable)
                Cancel();
        }
    }

    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Dialog
    {
        readonly Dictionary<DialogButtonType, (string Text, EventHandler<DialogClickEventArgs> Handler)> buttons
            = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialog(Context context) : base(context)
        {
        }

        public string Message { get; private set; }

        public View View { get; private set; }

        public void SetMessage(string message)
        {
            Message = message;
        }

        public void SetView(View view)
        {
            View = view;
        }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            buttons[(DialogButtonType)whichButton] = (text, handler);
        }

        /// <summary>
        /// The text of the button, or null when the dialog has none there.
        /// </summary>
        public string GetButtonText(DialogButtonType whichButton)
        {
            return buttons.TryGetValue(whichButton, out var button) ? button.Text : null;
        }

        /// <summary>
        /// Taps the button: its handler runs, then the dialog is dismissed.
        /// </summary>
        public void PerformClick(DialogButtonType whichButton)
        {
            if (!buttons.TryGetValue(whichButton, out var button))
                throw new InvalidOperationException("The dialog has no " + whichButton + " button.");
            button.Handler?.Invoke(this, new DialogClickEventArgs((int)whichButton));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();

            public Builder(Context context)
            {
                this.context = context;
            }

            public Context Context => context;

            Builder Step(Action<AlertDialog> step)
            {
                steps.Add(step);
                return this;
            }

            public Builder SetTitle(string title) => Step(d => d.SetTitle(title));

            public Builder SetTitle(int titleId) => SetTitle(context.GetString(titleId));

            public Builder SetMessage(string message) => Step(d => d.SetMessage(message));

            public Builder SetMessage(int messageId) => SetMessage(context.GetString(messageId));

            public Builder SetView(View view) => Step(d => d.SetView(view));

            public Builder SetView(int layoutResId) => Step(d => d.SetView(LayoutInflater.From(context).Inflate(layoutResId, null)));

            public Builder SetCancelable(bool cancelable) => Step(d => d.SetCancelable(cancelable));

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
                => Step(d => d.SetButton((int)DialogButtonType.Positive, text, handler));

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(context.GetString(textId), handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
                => Step(d => d.SetButton((int)DialogButtonType.Negative, text, handler));

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(context.GetString(textId), handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
                => Step(d => d.SetButton((int)DialogButtonType.Neutral, text, handler));

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => Step(d => d.SetOnDismissListener(listener));

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => Step(d => d.SetOnCancelListener(listener));

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                foreach (var step in steps)
                    step(dialog);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
