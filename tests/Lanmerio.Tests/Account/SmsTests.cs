/*
 * Checks the help sheet on the code screen and the automatic code entry from an incoming SMS. The
 * help sheet must show its title and a contact phone number and close on its button. The test then
 * sends the broadcast that Play Services' SMS retriever delivers, with a success status and a
 * message that starts with the code the server sent, and expects the app to take the code from it
 * and sign in. A finally block signs out.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Common.Apis;
using Android.OS;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class SmsTests
    {
        [Fact]
        public void DidntReceiveSms_ExplainsWhatToCheck_AndAnSmsThatArrives_FillsTheCodeAndSignsIn()
        {
            try
            {
                AccountSteps.OpenCodeScreen(AccountSteps.RegisteredPhone);
                AccountSteps.SheetScreen.RequireView().FindViewById<TextView>(Resource.Id.didntReceiveSms).PerformClick();
                // The help sheet is looked up among the activity's fragments by type name; null
                // means it is closed.
                AndroidX.Fragment.App.Fragment Help() => AccountSteps.Activity.Fragments.FirstOrDefault(f => f.GetType().Name == "DidntReceiveSmsBottomSheet");
                Assert.True(TestApp.WaitFor(() => Help()?.View != null));
                var help = Help().RequireView();
                Assert.Equal("Не приходит код?", help.FindViewById<TextView>(Resource.Id.didntReceiveSms_title).Text);
                Assert.Contains("+7 (999) 000-00-01", help.FindViewById<TextView>(Resource.Id.didntReceiveSms_message).Text);
                help.FindViewById<Button>(Resource.Id.didntReceiveSms_closeButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Help() == null));

                // Play Services hands the app the SMS the server sent, as its retriever's broadcast.
                var extras = new Bundle();
                // The success status marks the broadcast as a delivered SMS rather than a failed
                // or timed-out retrieval.
                extras.PutParcelable(SmsRetriever.ExtraStatus, new Statuses(CommonStatusCodes.Success));
                // The code is followed by extra text, so the app has to take the code out of a
                // longer message.
                extras.PutString(SmsRetriever.ExtraSmsMessage, AccountSteps.SentCode(AccountSteps.RegisteredPhone) + " — код подтверждения");
                AndroidHost.SendBroadcast(new Intent(SmsRetriever.SmsRetrievedAction).PutExtras(extras));

                // A sign-in with no code typed by hand shows that the app read the code from the
                // broadcast.
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.User.Authorized && AccountSteps.SignedInDialog != null));
                Assert.EndsWith(", Анна!", AccountSteps.SignedInDialog.RequireView().FindViewById<TextView>(Resource.Id.login_successful_title_text_view).Text);
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }
    }
}
