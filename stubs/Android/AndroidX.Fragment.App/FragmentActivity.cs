// Stand-in for AndroidX.Fragment.App.FragmentActivity and FragmentContainerView (androidx.fragment): the activity
// that holds a SupportFragmentManager and moves its fragments along its own lifecycle (fragments added in
// OnCreate get their views at OnStart, once the content view is there), and the container view fragments go in
// (with android:name, the fragment it names).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using AndroidX.Activity;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : ComponentActivity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
            OnBackPressedDispatcher.AddCallback(SupportFragmentManager.BackCallback);
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            SupportFragmentManager = new FragmentManager(this);
            OnBackPressedDispatcher.AddCallback(SupportFragmentManager.BackCallback);
        }

        public FragmentManager SupportFragmentManager { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.DispatchState(Fragment.Created);
        }

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.DispatchState(Fragment.ViewCreated);
            SupportFragmentManager.DispatchState(Fragment.Started);
        }

        protected override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.DispatchState(Fragment.Resumed);
        }

        protected override void OnPause()
        {
            SupportFragmentManager.DispatchState(Fragment.Started);
            base.OnPause();
        }

        protected override void OnStop()
        {
            SupportFragmentManager.DispatchState(Fragment.ViewCreated);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            SupportFragmentManager.DispatchState(Fragment.Initializing);
            base.OnDestroy();
        }
    }

    public sealed class FragmentContainerView : Android.Widget.FrameLayout
    {
        public FragmentContainerView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Inflated in a FragmentActivity's layout with android:name, it adds the fragment that names
        /// (made by the activity's FragmentFactory) in itself, unless one is there already, as androidx does.
        /// </summary>
        public FragmentContainerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var name = attrs?.GetAttributeValue(Android.Views.LayoutInflater.AndroidNamespace, "name");
            if (name == null || context is not FragmentActivity activity || Id == Android.Views.View.NoId
                || activity.SupportFragmentManager.FindFragmentById(Id) != null)
                return;
            var manager = activity.SupportFragmentManager;
            manager.BeginTransaction().Add(Id, manager.FragmentFactory.Instantiate(activity.ClassLoader, name), null).CommitNowAllowingStateLoss();
        }

        public FragmentContainerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }
}
