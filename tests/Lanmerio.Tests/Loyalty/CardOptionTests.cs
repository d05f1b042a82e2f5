/*
 * Signs in as the account for phone NoCard after clearing its card, and checks what the app offers
 * depending on the profile's LoyaltyFlag. With the flag at 0, the app offers card options.
 * Choosing a virtual card leads through a birth-date prompt and the sign-up form to a new card
 * that differs from the removed one and is tied to the profile's LoyaltyId; the next start then
 * shows the greeting. With the flag left unchanged, a virtual card is issued during sign-in and
 * the loyalty tab shows the account's points. Both tests change shared account data directly and
 * put the card, flag and LoyaltyId back in finally.
 */
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
using Lanmerio.Tests.Home;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class CardOptionTests
    {
        /// <summary>
        /// This is the phone of the test account whose card both tests take away and restore in
        /// finally.
        /// </summary>
        private const string NoCard = "79990000003";

        [Fact]
        public void CardOption_AfterSignInWithoutACard_AVirtualCardIsIssued_AndTheGreetingWelcomesTheNextStart()
        {
            // The card is read before it is cleared so that finally can put it back.
            var card = Card(NoCard);
            var account = AccountSteps.Accounts.Accounts[NoCard];
            // A member who has not joined the programme yet: no card, no consent.
            account.Card = null;
            account.Profile.LoyaltyFlag = 0;
            try
            {
                AccountSteps.OpenCodeScreen(NoCard);
                AccountSteps.EnterCode(AccountSteps.SentCode(NoCard));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "LoyaltyRolloutCardOptionsFragment" && AccountSteps.SheetScreen.View != null));
                var options = AccountSteps.SheetScreen.RequireView();
                Assert.StartsWith("У вас уже есть\nпластиковая карта", options.FindViewById<TextView>(Resource.Id.messageText).Text);
                System.Threading.Thread.Sleep(350);
                options.FindViewById(Resource.Id.buttonCreateVirtualCard).PerformClick();
                // The birth-date prompt is confirmed with its positive button; it is the step
                // between choosing a virtual card and the sign-up form.
                Answer("Проверьте дату рождения", AndroidX.AppCompat.App.AlertDialog.ButtonPositive);

                Assert.True(TestApp.WaitFor(() => AccountSteps.SheetScreen?.GetType().Name == "SignUpFragment" && AccountSteps.SheetScreen.View != null));
                var signUp = AccountSteps.SheetScreen.RequireView();
                Assert.Equal(account.Profile.GivenName, signUp.FindViewById<EditText>(Resource.Id.register_first_name_input).Text);
                signUp.FindViewById<CheckBox>(Resource.Id.register_loyalty_agreement).Checked = true;
                signUp.FindViewById<CheckBox>(Resource.Id.register_personal_data_agreement).Checked = true;
                System.Threading.Thread.Sleep(350);
                signUp.FindViewById(Resource.Id.register_sign_up_button).PerformClick();

                var done = Dialog("SuccessfulSignUpDialogFragment");
                Assert.Equal("Мы выпустили для вас виртуальную карту. Покажите её на кассе, чтобы копить баллы.", Text(done, Resource.Id.sign_up_successful_message_text_view));
                Assert.NotNull(account.Card);
                // A new card must have been created, rather than the removed card put back.
                Assert.NotEqual(card.Number, account.Card.Number);
                // The profile's LoyaltyId must hold the new card's Id as a string.
                Assert.Equal(account.Card.Id.ToString(), account.Profile.LoyaltyId);
                done.RequireView().FindViewById(Resource.Id.sign_up_successful_proceed_button).PerformClick();
                AccountSteps.CloseDialogs();

                // The next start greets the member who has just joined.
                HomeSteps.Relaunch();
                var greeting = Dialog("LoyaltyPersonalizedGreetingFragment");
                Assert.True(TestApp.WaitFor(() => Text(greeting, Resource.Id.greetingText) == "Ваши баллы ждут вас на карте"));
                greeting.RequireView().FindViewById(Resource.Id.continueButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => !greeting.IsAdded));
            }
            finally
            {
                account.Card = card;
                account.Profile.LoyaltyFlag = 1;
                // LoyaltyId is set back to null after sign-up has written the new card's Id into
                // it.
                account.Profile.LoyaltyId = null;
                AccountSteps.LeaveAsGuest();
                Leave();
            }
        }

        [Fact]
        public void CardOption_AMemberWithoutACard_GetsAVirtualCardAtSignIn_AndIsSignedIn()
        {
            var card = Card(NoCard);
            var account = AccountSteps.Accounts.Accounts[NoCard];
            // A member of the programme whose card is gone: a virtual card is issued on signing in.
            account.Card = null;
            try
            {
                AccountSteps.OpenCodeScreen(NoCard);
                AccountSteps.EnterCode(AccountSteps.SentCode(NoCard));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SignedInDialog != null));
                // The card is already set by the time the signed-in dialog shows, so it is issued
                // during sign-in and not on a later screen.
                Assert.NotNull(account.Card);
                AccountSteps.SignedInDialog.RequireView().FindViewById<Button>(Resource.Id.login_successful_proceed_button).PerformClick();
                Assert.True(TestApp.WaitFor(() => AccountSteps.SignInSheet == null && AccountSteps.SignedInDialog == null));

                TestApp.OpenTab(Resource.Id.cashback_graph);
                // Reaching LoyaltyTabFragment on the cashback tab is taken as proof that the
                // member is signed in, as the failure message says.
                Assert.True(TestApp.WaitFor(() => Screen() == "LoyaltyTabFragment"), "the member is not signed in");
                // The balance is compared with the whole-number text of the account's Points.
                Assert.True(TestApp.WaitFor(() => Text(TestApp.CurrentScreen(), Resource.Id.loyalty_card_view_points) == ((int)Points(NoCard)).ToString()));
            }
            finally
            {
                account.Card = card;
                account.Profile.LoyaltyId = null;
                AccountSteps.LeaveAsGuest();
                Leave();
            }
        }
    }
}
