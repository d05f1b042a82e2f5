/*
 * Drives the home screen with deeplinks in both the lanmerio_2 scheme and the https links host,
 * and checks that each one lands on the fragment for its section. A push message handled by
 * FirebasePushNotificationsService must post a notification whose content intent opens the cart. A
 * second test checks that the authorization link shows a guest the sign-in sheet, while an unknown
 * path leaves home in place. Each test starts from StartHome and calls it again in finally, so the
 * next test finds home wherever this one stopped.
 */
using Android.App;
using AndroidX.Core.App;
using AndroidX.Fragment.App;
using Firebase.Messaging;
using Lanmerio.Android;
using Lanmerio.Android.Firebase;
using Xunit;
using static Lanmerio.Tests.Home.HomeSteps;

namespace Lanmerio.Tests.Home
{
    public class DeeplinkTests
    {
        [Fact]
        public void Links_OpenTheSectionTheyName_AndAPushNotificationOpensItsLink()
        {
            HomeSteps.StartHome();
            try
            {
                OpenLink("lanmerio_2://catalog");
                Assert.True(WaitForScreen("CatalogFragment"));
                OpenLink("https://links.retail.example/profile");
                Assert.True(WaitForScreen("ProfileFragment"));
                // A section that is a screen opens over the one the user sees, in its tab.
                OpenLink("lanmerio_2://streams");
                Assert.True(WaitForScreen("StreamListFragment"));
                AndroidHost.PressBack();
                Assert.True(WaitForScreen("ProfileFragment"));

                new FirebasePushNotificationsService().OnMessageReceived(new RemoteMessage.Builder("app")
                    .AddData("title", "Корзина ждёт").AddData("message", "Оформите заказ").AddData("clickUrl", "lanmerio_2://cart").Build());
                // The message is handed straight to the service's handler; the test waits for the
                // notification posted under id 7421 in NotificationManagerCompat.Posted, then
                // fires its content intent as a tap would.
                Assert.True(TestApp.WaitFor(() => NotificationManagerCompat.Posted.ContainsKey(7421)));
                NotificationManagerCompat.Posted[7421].ContentIntent.Send();
                Assert.True(WaitForScreen("CartFragment"));
            }
            finally
            {
                StartHome();
            }
        }

        [Fact]
        public void AuthorizationLink_ShowsAGuestTheSignInSheet_UnknownLinkStaysPut()
        {
            StartHome();
            try
            {
                OpenLink("lanmerio_2://nowhere/1");
                Assert.True(WaitForScreen("HomeFragment"));

                OpenLink("https://links.retail.example/authorization");
                // The sheet is looked up by tag on every call, because it is added after the link
                // is handled and WaitFor polls this lookup until it appears.
                Fragment SignIn() => ((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager.FindFragmentByTag("ToolbarContainerFragment");
                Assert.True(TestApp.WaitFor(() => SignIn() != null));
                ((DialogFragment)SignIn()).Dismiss();
            }
            finally
            {
                StartHome();
            }
        }
    }
}
