/*
 * Hosts the feedback screen. OnCreate sets the layout and registers an ActivityCallbackResponder
 * resolved from the DI container as a lifecycle observer. It then puts a DynamicFeedbackFragment
 * into the container, with parameters chosen from the launch intent.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common;
using Lanmerio.Common.DynamicFeedback;
using DryIoc;

namespace Lanmerio.Android.DynamicFeedback
{
    [Activity(
        Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTask,
        WindowSoftInputMode = SoftInput.AdjustPan)]
    internal class FeedbackActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.feedback_activity);
            Lifecycle.AddObserver(Lanmerio.Common.DependencyInjection.DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ActivityCallbackResponder>());

            // Applies only to API level 26 exactly, not to later versions.
            if (Build.VERSION.SdkInt == BuildVersionCodes.O)
            {
                SetLightTheme();
            }

            var extras = Intent?.Extras;
            // Bundle.GetInt returns 0 when the key is missing. Only a stored value equal to
            // ForCase.Return opens the return flow, and anything else falls through to chat.
            if (extras != null && 
                (ForCase)extras.GetInt(nameof(ForCase)) == ForCase.Return)
            {
                var parameter = new DynamicFeedbackViewModel.Parameter(
                    FeedbackState.Return, ForCase.Return);
                GoToFeedback(parameter);
            }
            else
            {
                var parameter = new DynamicFeedbackViewModel.Parameter(
                    FeedbackState.Chat, null);
                GoToFeedback(parameter);
            }
        }

        private void GoToFeedback(DynamicFeedbackViewModel.Parameter parameter)
        {
            // Replace swaps out any fragment already in the container, and the parameter travels
            // as the fragment's argument bundle.
            SupportFragmentManager
                .Replace<DynamicFeedbackFragment>(Resource.Id.feedbackFragmentContainerLayout, parameter.ToNavBundle())
                .Commit();
        }

        private void SetLightTheme()
        {
            var mode = (int) Window.DecorView.SystemUiVisibility;
            // The OR keeps the existing UI flags and adds only the light navigation bar flag.
            mode = mode | (int) SystemUiFlags.LightNavigationBar;
            Window.DecorView.SystemUiVisibility = (StatusBarVisibility) mode;
        }
    }
}
