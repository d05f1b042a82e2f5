/*
 * Sets up the activity shown with the fr_main layout: it registers an ActivityCallbackResponder
 * taken from the DI resolver as a lifecycle observer and, only on API level 26 exactly, switches
 * the navigation bar to its light style.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common;
using Lanmerio.Common.DependencyInjection;

namespace Lanmerio.Android
{
    [Activity(Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTask,
        WindowSoftInputMode = SoftInput.AdjustPan)]
    internal class MainNotAuthActivity : BaseActivity
    {
        public enum AuthStates { Auth = 1 }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.fr_main);
            Lifecycle.AddObserver(DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ActivityCallbackResponder>());

            if (Build.VERSION.SdkInt == BuildVersionCodes.O)
            {
                SetLightTheme();
            }
        }

        private void SetLightTheme()
        {
            // Reads the current system UI flags and ORs in LightNavigationBar, so flags already
            // set on the decor view are kept rather than replaced.
            var flags = (int)Window.DecorView.SystemUiVisibility;
            flags |= (int)SystemUiFlags.LightNavigationBar;
            Window.DecorView.SystemUiVisibility = (StatusBarVisibility)flags;
        }
    }
}
