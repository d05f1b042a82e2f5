// Stand-in for AndroidX.AppCompat.App (androidx.appcompat): AppCompatActivity with its action bar, AppCompatDelegate's
// night mode setting, AppCompatDialog and AppCompatDialogFragment.
using System;
using Android.Content;
using Android.Runtime;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            // Unlike AppCompatActivity, this never throws when the theme already supplies a window
            // action bar. Without a call here, SupportActionBar stays null whatever the theme.
            SupportActionBar = toolbar == null ? null : new ActionBar();
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        public bool IsShowing { get; private set; } = true;

        public void Show()
        {
            IsShowing = true;
        }

        public void Hide()
        {
            IsShowing = false;
        }
    }

    public abstract class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    public class AppCompatDialogFragment : DialogFragment
    {
        public AppCompatDialogFragment()
        {
        }

        protected AppCompatDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            return new AppCompatDialog(RequireContext(), Theme);
        }
    }
}
