/*
 * Walks the loyalty programme's join flow for the registered account, after signing in and setting
 * its LoyaltyFlag to 0. The flow runs through step one's greeting, step two with its rules sheet,
 * the profile check, and then the sign-up form inside LoyaltyAuthContainerFragment. Steps one and
 * two are opened through LoyaltyHelper on the main thread, with the current activity captured as
 * main. The flow is done when the server's LoyaltyFlag is 1 and the success dialog shows. Sign-up
 * replaces the account's card and subscriptions, so the card object, its number and status, and
 * the profile fields are saved first and written back in finally.
 */
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class JoinProgrammeTests
    {
        /// <summary>
        /// Nothing in the app opens the programme's steps (LoyaltyHelper has no caller), so the test
        /// opens them through LoyaltyHelper as a caller would; the rest is the user's taps.
        /// </summary>
        [Fact]
        public void JoinTheProgramme_ThroughItsSteps_SavesTheConsentOnTheServer()
        {
            TestApp.StartMain();
            var account = AccountSteps.Accounts.Accounts[AccountSteps.RegisteredPhone];
            // The number and status are saved apart from the card object because sign-up can
            // change that same object; finally writes both back into it.
            var (card, number, status, loyaltyId, subscribes) = (account.Card, account.Card.Number, account.Card.Status, account.Profile.LoyaltyId, account.Profile.Subscribes);
            try
            {
                AccountSteps.SignIn();
                // This marks the signed-in account as not yet in the programme, the state the join
                // flow starts from.
                account.Profile.LoyaltyFlag = 0;
                // Step one greets the user; "Понятно" closes it.
                var main = AndroidHost.CurrentActivity;
                // The lambda returns 0 only because OnMainThread expects a result.
                AndroidHost.OnMainThread(() => { LoyaltyHelper.OpenLoyaltyStepOnePage(main, new LoyaltyStepOneViewModel.Parameter(LoyaltyTriggerSource.Loyalty)); return 0; });
                Assert.True(TestApp.WaitFor(() => Current()?.GetType().Name == "LoyaltyStepOneFragment" && Current().View != null));
                Assert.Equal($"Привет, {account.Profile.GivenName}!", Text(Current(), Resource.Id.welcomeTextViewWithTitle));
                Current().RequireView().FindViewById(Resource.Id.continueButton).PerformClick();
                // Step one is done when its activity closes and main is the current activity
                // again.
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity == main));

                // Step two: its agreement opens the rules sheet; "Продолжить" goes on to the profile check.
                AndroidHost.OnMainThread(() => { LoyaltyHelper.OpenLoyaltyStepTwoPage(main); return 0; });
                Assert.True(TestApp.WaitFor(() => Current()?.GetType().Name == "LoyaltyStepTwoFragment" && Current().View != null));
                Current().RequireView().FindViewById(Resource.Id.privacyLanmerioPayTextView).PerformClick();
                Dialog("BottomSheetInfoPageFragmentContainer").Dismiss();
                Current().RequireView().FindViewById(Resource.Id.continueButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Current()?.GetType().Name == "PersonalProfileCheckFragment" && Current().View != null));
                Assert.Equal($"Привет, {account.Profile.GivenName}!", Text(Current(), Resource.Id.welcomeTextViewWithTitle));
                Current().RequireView().FindViewById(Resource.Id.continueButton).PerformClick();

                // The fragment is assigned inside the WaitFor predicate, so the form found on the
                // passing poll is the one used below.
                AndroidX.Fragment.App.Fragment signUp = null;
                Assert.True(TestApp.WaitFor(() => Current()?.GetType().Name == "LoyaltyAuthContainerFragment"
                    && (signUp = Current().ChildFragmentManager.FindFragmentById(Resource.Id.signupStepsFrontContainer))?.View != null));
                var form = signUp.RequireView();
                Assert.Equal(account.Profile.GivenName, form.FindViewById<EditText>(Resource.Id.register_first_name_input).Text);
                form.FindViewById<CheckBox>(Resource.Id.register_loyalty_agreement).PerformClick();
                form.FindViewById<CheckBox>(Resource.Id.register_personal_data_agreement).PerformClick();
                form.FindViewById(Resource.Id.register_sign_up_button).PerformClick();

                Assert.True(AccountSteps.WaitForServer(() => account.Profile.LoyaltyFlag == 1));
                Assert.NotNull(Dialog("SuccessfulSignUpDialogFragment"));
            }
            finally
            {
                // The sign-up gave the account a new virtual card and subscriptions; its own come back for the other tests.
                (account.Profile.LoyaltyFlag, account.Card, card.Number, card.Status, account.Profile.LoyaltyId, account.Profile.Subscribes) = (1, card, number, status, loyaltyId, subscribes);
                AccountSteps.CloseDialogs();
                // The steps' activity can still be open if the test stopped midway, so it is
                // finished on the main thread before signing out.
                if (AndroidHost.CurrentActivity is { } steps && steps.GetType().Name == "LoyaltyProgramContainerActivity")
                    AndroidHost.OnMainThread(() => { steps.Finish(); return 0; });
                AccountSteps.SignOut();
            }
        }

        /// <summary>
        /// Returns the fragment in the current activity's container, or null when that activity is
        /// not a FragmentActivity; it is read fresh on each call because the flow moves between
        /// activities.
        /// </summary>
        private static AndroidX.Fragment.App.Fragment Current() =>
            (AndroidHost.CurrentActivity as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.FindFragmentById(Resource.Id.container);
    }
}
