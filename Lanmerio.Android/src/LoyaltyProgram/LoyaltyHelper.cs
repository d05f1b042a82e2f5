/*
 * Starts the loyalty container activity on step one or two, or finishes the given activity and,
 * once the main activity resumes, selects a bottom-navigation tab on it.
 */
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Lanmerio.Android.Common;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using Google.Android.Material.BottomNavigation;
using Xamarin.Essentials;

namespace Lanmerio.Android.LoyaltyProgram
{
    public static class LoyaltyHelper
    {
        public static void OpenLoyaltyStepOnePage(Activity context, LoyaltyStepOneViewModel.Parameter p)
        {
            var intent = LoyaltyProgramContainerActivity.GetLoyaltyStepOnePageIntent(context, p);
            context.StartActivity(intent);
        }

        public static void OpenLoyaltyStepTwoPage(Activity context)
        {
            var intent = LoyaltyProgramContainerActivity.GetLoyaltyStepTwoPageIntent(context);
            context.StartActivity(intent);
        }

        public static void GoToProfile(Activity activity) =>
          GoToTab(activity, Resource.Id.profile_graph);

        public static void GoToHome(Activity activity) =>
          GoToTab(activity, Resource.Id.navigation_home);

        /// <summary>
        /// The handler is subscribed before Finish so the main activity's resume that follows is
        /// caught; a local function is used so the same delegate can be removed again. Resumes of
        /// other activities and other state changes are ignored, and after the first matching
        /// resume the handler removes itself.
        /// </summary>
        private static void GoToTab(Activity activity, int tab)
        {
            Platform.ActivityStateChanged += OpenTabPage;
            activity.Finish();

            void OpenTabPage(object o, ActivityStateChangedEventArgs e)
            {
                if (e.Activity is MainActivity main && e.State == ActivityState.Resumed)
                {
                    GoToProfile(main, tab);
                    Platform.ActivityStateChanged -= OpenTabPage;
                }
            }
        }

        /// <summary>
        /// Selects whatever tab it is given, not only the profile one; without a bottom navigation
        /// view it does nothing.
        /// </summary>
        private static void GoToProfile(MainActivity activity, int tab)
        {
            var navigation = activity.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);
            if (navigation == null)
            {
                return;
            }

            navigation.SelectedItemId = tab;
            navigation.SelectedItemId = tab;
        }
    }
}
