using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Xunit;

namespace Lanmerio.Tests.Account
{
    public class SignInRulesTests
    {
        [Fact]
        public void AWrongCode_IsRefused_AndTheThirdOneGetsTheServersMessage()
        {
            try
            {
                AccountSteps.OpenCodeScreen(AccountSteps.RegisteredPhone);
                var code = int.Parse(AccountSteps.SentCode(AccountSteps.RegisteredPhone));
                string Wrong(int n) => ((code + n) % 10000).ToString("D4");

                AccountSteps.EnterCode(Wrong(1));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.Snackbars().Contains("Неверный код. Попробуйте еще раз.")));
                var pin = (EditText)AccountSteps.SheetScreen.RequireView().FindViewById<ViewGroup>(Resource.Id.pinInput).GetChildAt(0);
                Assert.Equal(string.Empty, pin.Text);

                AccountSteps.EnterCode(Wrong(2));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.Snackbars().Count == 2));
                AccountSteps.EnterCode(Wrong(3));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.Snackbars().Contains("Код введен неверно 3 раза. Запросите новый код")));
                Assert.False(AccountSteps.User.Authorized);
                Assert.False(AccountSteps.Accounts.Codes.ContainsKey(AccountSteps.RegisteredPhone));
            }
            finally
            {
                AccountSteps.LeaveAsGuest();
            }
        }

        [Fact]
        public void SigningInWithAnUnknownPhone_SaysItIsNotFound_AndRegisteringAKnownOne_SaysItIsRegistered()
        {
            const string unknown = "79995550101";
            try
            {
                AccountSteps.OpenCodeScreen(unknown);
                AccountSteps.EnterCode(AccountSteps.SentCode(unknown));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "PhoneNotFoundFragment"));
                var view = AccountSteps.SheetScreen.RequireView();
                Assert.Equal("Аккаунт не найден", view.FindViewById<TextView>(Resource.Id.phoneNotFound_title).Text);
                Assert.False(AccountSteps.User.Authorized);
                AccountSteps.CloseDialogs();

                AccountSteps.OpenCodeScreen(AccountSteps.RegisteredPhone, register: true);
                AccountSteps.EnterCode(AccountSteps.SentCode(AccountSteps.RegisteredPhone));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "AlreadyRegisteredFragment"));
                view = AccountSteps.SheetScreen.RequireView();
                Assert.Equal("Номер уже зарегистрирован", view.FindViewById<TextView>(Resource.Id.alreadyRegistered_title).Text);
                Assert.False(AccountSteps.User.Authorized);
            }
            finally
            {
                AccountSteps.LeaveAsGuest();
            }
        }
    
        [Fact]
        public void RegisteringANewPhone_LeadsThroughTheCardChoice_ToTheSignUpForm()
        {
            const string phone = "79995550202";
            try
            {
                AccountSteps.OpenCodeScreen(phone, register: true);
                AccountSteps.EnterCode(AccountSteps.SentCode(phone));
                Assert.True(AccountSteps.WaitForServer(() => AccountSteps.SheetScreen?.GetType().Name == "LoyaltyRolloutCardOptionsFragment"));

                AccountSteps.SheetScreen.RequireView().FindViewById<Button>(Resource.Id.buttonCreateVirtualCard).PerformClick();
                Assert.True(TestApp.WaitFor(() => AccountSteps.SheetScreen?.GetType().Name == "SignUpFragment"));
                Assert.NotNull(AccountSteps.SheetScreen.RequireView().FindViewById<TextView>(Resource.Id.register_date_of_birth));
                Assert.False(AccountSteps.User.Authorized);
                Assert.False(AccountSteps.Accounts.Accounts.ContainsKey(phone));
            }
            finally
            {
                AccountSteps.LeaveAsGuest();
            }
        }
    }
}
