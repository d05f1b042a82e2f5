using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using DryIoc;
using Lanmerio.Android.Base;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;

namespace Lanmerio.Android.Authorization
{
    /// <summary>
    /// Hosts the sign-in sheet, opened on the screen the launch state selects.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    internal class LoginActivity : BaseActivity
    {
        private const string LaunchStateKey = "LaunchState";

        public static Intent GetLaunchIntent(Context context, LoginActivityLaunchState launchState)
        {
            var intent = new Intent(context, typeof(LoginActivity));
            intent.PutExtra(LaunchStateKey, (int)launchState);
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // On restore the fragment manager brings the sheet back itself.
            if (savedInstanceState != null)
                return;

            var arguments = new Bundle();
            arguments.PutInt(LaunchStateKey, Intent.Extras?.GetInt(LaunchStateKey) ?? (int)LoginActivityLaunchState.Auth);

            var sheet = SupportFragmentManager.FragmentFactory.Instantiate<ToolbarContainerFragment>();
            sheet.Arguments = arguments;
            sheet.Show(SupportFragmentManager, nameof(ToolbarContainerFragment));
        }

        /// <summary>
        /// Completes the task the login manager handed out, then goes on to the main screen.
        /// </summary>
        public void ProceedSuccessfulLogin()
        {
            DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ILoginManager>().ProceedSuccessfulLogin();

            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            StartActivity(intent);
            Finish();
        }
    }
}
