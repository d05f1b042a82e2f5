// Stand-in for AndroidX.AppCompat.App.AlertDialog (androidx.appcompat): a dialog with a title, a message, an
// optional view and up to three buttons, made by its Builder. The buttons are stand-in Buttons (GetButton), in
// the dialog's window while it shows: clicking one calls its handler, then dismisses the dialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class AlertDialog : AppCompatDialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        protected AlertDialog(Context context) : base(context)
        {
        }

        protected AlertDialog(Context context, int themeResId) : base(context, themeResId)
        {
        }

        public string Message { get; private set; }

        public View View { get; private set; }

        /// <summary>
        /// The button of the slot (ButtonPositive, ButtonNegative, ButtonNeutral), or null when none was set.
        /// </summary>
        public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var button) ? button : null;

        public void SetMessage(string message)
        {
            Message = message;
        }

        public override void Show()
        {
            base.Show();
            foreach (var button in buttons.Values)
                ViewRoot.Attach(button);
        }

        public override void Dismiss()
        {
            foreach (var button in buttons.Values)
                ViewRoot.Detach(button);
            base.Dismiss();
        }

        void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (sender, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(which));
                Dismiss();
            };
            buttons[which] = button;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly int theme;
            readonly List<(int Which, string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();
            string title;
            string message;
            View view;
            bool cancelable = true;
            IDialogInterfaceOnCancelListener onCancel;
            IDialogInterfaceOnDismissListener onDismiss;

            public Builder(Context context) : this(context, 0)
            {
            }

            public Builder(Context context, int themeResId)
            {
                this.context = context;
                theme = themeResId;
            }

            public Context Context => context;

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetTitle(int titleId) => SetTitle(context.GetString(titleId));

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetMessage(int messageId) => SetMessage(context.GetString(messageId));

            public Builder SetView(View view)
            {
                this.view = view;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonPositive, text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNegative, text, handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNeutral, text, handler);

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                onCancel = listener;
                return this;
            }

            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener)
            {
                onDismiss = listener;
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context, theme) { Message = message, View = view };
                dialog.SetTitle(title);
                // The custom view here becomes the dialog's whole content view. In
                // androidx.appcompat, it is placed in the alert's custom panel, with the title,
                // message and buttons kept around it.
                if (view != null)
                    dialog.SetContentView(view);
                foreach (var (which, text, handler) in buttons)
                    dialog.SetButton(which, text, handler);
                // In androidx.appcompat, Create also makes a cancelable dialog cancel on a touch
                // outside it (SetCanceledOnTouchOutside(true)). This stub only passes the flag on
                // to SetCancelable.
                dialog.SetCancelable(cancelable);
                if (onCancel != null)
                    dialog.SetOnCancelListener(onCancel);
                if (onDismiss != null)
                    dialog.SetOnDismissListener(onDismiss);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            Builder Button(int which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                buttons.RemoveAll(b => b.Which == which);
                buttons.Add((which, text, handler));
                return this;
            }
        }
    }
}
