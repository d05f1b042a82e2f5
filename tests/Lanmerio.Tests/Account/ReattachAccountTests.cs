using Android.App;
using Android.Widget;
using DryIoc;
using Lanmerio.Android;
using Lanmerio.Android.Base;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Tests.Profile;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class ReattachAccountTests
    {
        /// <summary>
        /// Nothing in the app opens the code screen to confirm a phone for an e-mail account, so
        /// the test opens it in the sign-in sheet through the app's fragment factory, with the
        /// e-mail account's token the server gives for its password; the rest is the user's taps.
        /// </summary>
        [Fact]
        public void APhoneOfAnotherAccount_ConfirmedForAnEmailAccount_IsOfferedItsOwnSignIn()
        {
            try
            {
                AccountSteps.OpenCodeScreen(AccountSteps.RegisteredPhone);
                var token = ((TokenService)TestApp.Container.Resolve<ITokenService>()).Token80ByEmail("daria@mail.example", "secret5").Result.Value.Token;
                var screen = ProfileSteps.Instantiate("Authorization.VerifyPinFragment");
                screen.Arguments = new VerifyPinViewModel.Parameter(VerifyPinViewModel.CameFrom.ConfirmPhoneForEmail, AccountSteps.RegisteredPhone,
                    new UserEmailCredentionals("daria@mail.example", "secret5", token)).ToNavBundle();
                AndroidHost.OnMainThread(() => AccountSteps.SignInSheet.ChildFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, screen).Commit());
                Assert.True(TestApp.WaitFor(() => AccountSteps.SheetScreen == screen && screen.View != null));

                AccountSteps.EnterCode("1234");

                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "ReattachAccountFragment" && AccountSteps.SheetScreen.View != null));
                var view = AccountSteps.SheetScreen.RequireView();
                Assert.Equal("Номер +7 (999) 000-00-01 уже используется в другом аккаунте, не в аккаунте daria@mail.example.",
                    view.FindViewById<TextView>(Resource.Id.reattachAccount_message).Text);
                view.FindViewById<Button>(Resource.Id.reattachAccount_firstButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => AccountSteps.SheetScreen?.GetType().Name == "AuthOrRegisterFragment"));
                Assert.False(AccountSteps.User.Authorized);
            }
            finally
            {
                AccountSteps.LeaveAsGuest();
            }
        }
    }
}
