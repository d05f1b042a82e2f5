using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common;
using Lanmerio.Common.DependencyInjection;
using DryIoc;
using System.Linq;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Authorization;
using Lanmerio.Android.Deeplinks;

namespace Lanmerio.Android
{
    /// <summary>
    /// The signed-in app's main screen: the bottom navigation's tabs in the main container.
    /// </summary>
    [Activity(Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTask)]
    internal class MainActivity : BaseActivity
    {
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            SetLayoutId(Resource.Layout.activity_main);
            base.OnCreate(savedInstanceState);

            Lifecycle.AddObserver(DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ActivityCallbackResponder>());

            if (savedInstanceState == null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Add(Resource.Id.mainContainer, new BottomNavigationHostFragment())
                    .Commit();
            }
        }

        /// <summary>
        /// The signed-out catalogue (MainNotAuthActivity) closes with stateCode Auth when the guest
        /// chose a section that needs an account: its caller signs him in, with the sign-in sheet.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent? data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Ok && data?.GetIntExtra("stateCode", 0) == (int)MainNotAuthActivity.AuthStates.Auth)
            {
                SupportFragmentManager.FragmentFactory.Instantiate<ToolbarContainerFragment>().Show(SupportFragmentManager, nameof(ToolbarContainerFragment));
            }
        }

        /// <summary>
        /// A link the app was opened with (StartActivity keeps it) opens its section from the
        /// screen the user sees.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            var screen = SupportFragmentManager.Fragments.OfType<BottomNavigationHostFragment>().FirstOrDefault()?.GetContainer()?
                .ChildFragmentManager.Fragments.LastOrDefault(f => !f.IsHidden);
            var deeplink = screen == null ? null : AppIntentHandler.TakePendingDeeplink();
            if (deeplink != null)
            {
                DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IDeeplinkManager>().ResolveDeeplink(screen, deeplink).SafeFireAndForget();
            }
        }
    }
}
