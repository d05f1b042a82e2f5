/*
 * Hosts one loyalty step page, chosen by an int extra that the two static builders write and
 * NavigateToPage reads. The page is added only on first creation; after recreation the fragment
 * manager restores the one already there. The back button is ignored, so the screen is left by
 * finishing the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;

namespace Lanmerio.Android.LoyaltyProgram
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    internal class LoyaltyProgramContainerActivity : BaseActivity
    {
        /// <summary>
        /// Stored in the extras as its int value; None, which a missing key also yields, shows no
        /// page.
        /// </summary>
        private enum LoyaltyParameter
        {
            None = 0,
            StepOnePage = 1,
            StepTwoPage = 2,
        }

        private const string navKey = "LPCANavKey";
        private const string stepOneNavKey = "LPCAStepOneNavKey";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_loyalty_container);

            if (savedInstanceState == null)
            {
                NavigateToPage();
            }
        }

        private void NavigateToPage()
        {
            // Missing extras or a missing key give 0, so the container stays empty. For example,
            // the step two intent stores 2 and yields LoyaltyStepTwoFragment with no arguments.
            var param = (LoyaltyParameter)(Intent.Extras?.GetInt(navKey) ?? 0);
            switch (param)
            {
                case LoyaltyParameter.StepOnePage:
                    // Null when the intent was built with a null parameter; the fragment then gets
                    // no arguments.
                    var p = Intent.Extras?.GetBundle(stepOneNavKey);
                    NavigateToFragment<LoyaltyStepOneFragment>(p);
                    break;
                case LoyaltyParameter.StepTwoPage:
                    NavigateToFragment<LoyaltyStepTwoFragment>();
                    break;
            }
        }

        public static Intent GetLoyaltyStepOnePageIntent(Context context, LoyaltyStepOneViewModel.Parameter p)
        {
            var intent = new Intent(context, typeof(LoyaltyProgramContainerActivity));
            var extras = new Bundle();
            extras.PutInt(navKey, (int)LoyaltyParameter.StepOnePage);
            if (p != null)
            {
                extras.PutBundle(stepOneNavKey, p.ToNavBundle());
            }

            intent.PutExtras(extras);
            return intent;
        }

        public static Intent GetLoyaltyStepTwoPageIntent(Context context)
        {
            var intent = new Intent(context, typeof(LoyaltyProgramContainerActivity));
            var extras = new Bundle();
            extras.PutInt(navKey, (int)LoyaltyParameter.StepTwoPage);
            intent.PutExtras(extras);
            return intent;
        }

        /// <summary>
        /// Replaces whatever is in the container and adds no back stack entry.
        /// </summary>
        private void NavigateToFragment<T>(Bundle bundle = null) where T : AndroidX.Fragment.App.Fragment
        {
            this.SupportFragmentManager
              .Replace<T>(Resource.Id.container, bundle)
              .Commit();
        }

        /// <summary>
        /// Base is not called, so the system back press does nothing here.
        /// </summary>
        public override void OnBackPressed()
        {
        }
    }
}
