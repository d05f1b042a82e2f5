/*
 * Tests giving loyalty points away, first to a friend picked from the phone's contacts. Next come
 * a number with no card and then a friend whose card cannot cover the amount, and last the charity
 * fund. Each test reads balances through Points before acting and wraps its card changes in
 * KeepCards. OpenTransferToNumber reaches the number screen, and Transfer waits for the button and
 * confirms the question. Results are checked against the server's balances and against what the
 * screens show.
 */
using System.Linq;
using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class PointsTransferTests
    {
        /// <summary>
        /// The friend's number with its leading 7; the number field is given it without that digit,
        /// as Friend.Substring(1).
        /// </summary>
        private const string Friend = "79990000003";

        [Fact]
        public void PointsTransfer_ToAFriendPickedFromContacts_MovesThePointsOnTheServer()
        {
            var sent = Points();
            var received = Points(Friend);
            // The using declaration disposes KeepCards' result at the end of the method, after the
            // finally block has run Leave.
            using var kept = KeepCards(AccountSteps.RegisteredPhone, Friend);
            // The address book is shared static state, so the contact is added, and later cleared,
            // under a lock on it.
            lock (Xamarin.Essentials.Contacts.AddressBook)
                Xamarin.Essentials.Contacts.AddressBook.Add(new Xamarin.Essentials.Contact
                {
                    GivenName = "Галина", FamilyName = "Егорова",
                    Phones = { new Xamarin.Essentials.ContactPhone { PhoneNumber = "+7 (999) 000-00-03" } },
                });
            try
            {
                var screen = OpenTransferToNumber();
                screen.RequireView().FindViewById<EditText>(Resource.Id.fragmentLoyaltyPointsTransferToNumberAmountInputEditText).Text = "120";
                var phone = screen.RequireView().FindViewById<TextInputLayout>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPhoneInputLayout);
                // The phone field's end icon is triggered directly through its listener, which
                // opens the contacts sheet.
                phone.EndIconOnClickListener.OnClick(phone);
                var contacts = Dialog("ContactsFragment").RequireView().FindViewById<RecyclerView>(Resource.Id.contacts_list);
                Assert.True(TestApp.WaitFor(() => Texts(contacts, Resource.Id.full_name).Contains("Егорова Галина")));
                // Contacts are listed as family name then given name, and the row is picked by
                // that text, not by position.
                contacts.Holders.ToArray().First(h => h.ItemView.FindViewById<TextView>(Resource.Id.full_name).Text == "Егорова Галина").ItemView.PerformClick();

                Transfer(screen);
                var done = Dialog("LoyaltyPointsSentToNumberFragment");
                Assert.True(TestApp.WaitFor(() => Points() == sent - 120));
                Assert.Equal(received + 120, Points(Friend));
                // The recipient's number is shown masked, with its code part as (***).
                Assert.Equal("Вы перевели 120 баллов\nполучателю +7 (***) 000-00-03", Text(done, Resource.Id.titleLabel));
                // ":0" formats the remaining balance with no decimals, so 500 - 120 reads "На
                // вашем счету 380 баллов.".
                Assert.Equal($"На вашем счету {sent - 120:0} баллов.", Text(done, Resource.Id.descriptionLabel));

                // Closed, the card tab shows the new balance, also after switching tabs and back.
                done.RequireView().FindViewById(Resource.Id.closeButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Screen() == "LoyaltyPointsTransferOptionsFragment"));
                AndroidHost.PressBack();
                Assert.True(TestApp.WaitFor(() => Screen() == "LoyaltyTabFragment"));
                // Switching to home and back to the card tab checks that the new balance holds
                // after a tab switch, compared as the int-truncated value.
                TestApp.OpenTab(Resource.Id.navigation_home);
                TestApp.OpenTab(Resource.Id.cashback_graph);
                Assert.True(TestApp.WaitFor(() => Text(TestApp.CurrentScreen(), Resource.Id.loyalty_card_view_points) == ((int)(sent - 120)).ToString()));
            }
            finally
            {
                // Clear empties the whole address book, not only the added contact, so no later
                // test sees contacts left by this one.
                lock (Xamarin.Essentials.Contacts.AddressBook)
                    Xamarin.Essentials.Contacts.AddressBook.Clear();
                Leave();
            }
        }

        [Fact]
        public void PointsTransfer_ToAnUnknownNumber_IsShownAtTheNumber_AndMoreThanTheCardHasIsRefusedByTheServer()
        {
            using var kept = KeepCards(AccountSteps.RegisteredPhone, Friend);
            try
            {
                var screen = OpenTransferToNumber();
                var view = screen.RequireView();
                view.FindViewById<EditText>(Resource.Id.fragmentLoyaltyPointsTransferToNumberAmountInputEditText).Text = "300";
                var phone = view.FindViewById<EditText>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPhoneInputEditText);
                // Ten digits without the country code; no card is found at this number, so the
                // phone field shows the not-found error.
                phone.Text = "9990000099";
                Transfer(screen);
                var phoneLayout = view.FindViewById<TextInputLayout>(Resource.Id.fragmentLoyaltyPointsTransferToNumberPhoneInputLayout);
                Assert.True(TestApp.WaitFor(() => phoneLayout.Error == "Получатель с таким номером телефона не найден"));

                // Points spent at a till meanwhile: the card has less than the screen offered.
                Card().Points["AUCH_PT"] = 100;
                phone.Text = string.Empty;
                phone.Text = Friend.Substring(1);
                Transfer(screen);
                var error = Dialog("LoyaltyPointTransferErrorFragment");
                Assert.Equal("Невозможно\nосуществить перевод", Text(error, Resource.Id.fragmentLoyaltyProgramPointTransferErrorPopupTitleTextView));
                Assert.Equal("Превышена максимальная сумма перевода", Text(error, Resource.Id.fragmentLoyaltyProgramPointTransferErrorPopupDescriptionTextView));
                // The refused transfer leaves the card at the 100 set above.
                Assert.Equal(100, Points());
            }
            finally
            {
                Leave();
            }
        }

        [Fact]
        public void PointsTransfer_ToTheCharityFund_TakesThePointsOffTheCard()
        {
            var before = Points();
            using var kept = KeepCards(AccountSteps.RegisteredPhone);
            try
            {
                var options = Tap(OpenCardTab(), Resource.Id.loyalty_tab_fragment_points_button, "LoyaltyPointsTransferOptionsFragment");
                Assert.Equal("В благотворительный фонд «Светлое будущее»", Text(options, Resource.Id.charityOptionTitle));
                var screen = Tap(options, Resource.Id.charityOptionButton, "LoyaltyPointsTransferToCharityFragment");
                // The label writes the balance with ":0", no decimals, then a literal ".00", so
                // 250 points read "250.00 баллов"; waiting for it also waits for the balance to
                // load.
                Assert.True(TestApp.WaitFor(() => Text(screen, Resource.Id.pointsValueLabel) == $"{before:0}.00 баллов"));
                screen.RequireView().FindViewById<EditText>(Resource.Id.pointsAmountFieldInput).Text = "50";
                var button = screen.RequireView().FindViewById<Button>(Resource.Id.transferPointsButton);
                Assert.True(TestApp.WaitFor(() => button.Enabled));
                button.PerformClick();
                Answer("Вы уверены, что хотите перевести баллы?", AndroidX.AppCompat.App.AlertDialog.ButtonPositive);

                var done = Dialog("LoyaltyPointsSentToCharityFragment");
                Assert.True(TestApp.WaitFor(() => Points() == before - 50));
                Assert.StartsWith("Вы перевели 50 баллов в благотворительный фонд", Text(done, Resource.Id.titleLabel));
                // The gift must be recorded among the card's operations as PointsGivenAway, with
                // -50 in AUCH_PT and the fund's name as its comment.
                Assert.Contains(LoyaltySteps.Loyalty.Of(Card()).Operations, o => o.OperationType == "PointsGivenAway" && o.Points["AUCH_PT"] == -50 && o.Comments == LoyaltySteps.Loyalty.FundName);
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The card tab's "Подарить баллы", then "Родным и друзьям": the number screen with the
        /// points the card has.
        /// </summary>
        private static Fragment OpenTransferToNumber()
        {
            var options = Tap(OpenCardTab(), Resource.Id.loyalty_tab_fragment_points_button, "LoyaltyPointsTransferOptionsFragment");
            // Waits until the label shows the card's current balance, in the same ":0" plus ".00"
            // form, before going on to the number screen.
            Assert.True(TestApp.WaitFor(() => Text(options, Resource.Id.pointsValueLabel) == $"{Points():0}.00 баллов"));
            return Tap(options, Resource.Id.transferToPhoneNumberOptionButton, "LoyaltyPointsTransferToNumberFragment");
        }

        /// <summary>
        /// "Перевести", once the form lets it, and "Да" in the question that follows.
        /// </summary>
        private static void Transfer(Fragment screen)
        {
            var button = screen.RequireView().FindViewById<Button>(Resource.Id.fragmentLoyaltyPointsTransferToNumberTransferMaterialButton);
            // The click waits until the form enables the button; Answer then confirms the question
            // with the positive button.
            Assert.True(TestApp.WaitFor(() => button.Enabled));
            button.PerformClick();
            Answer("Вы уверены, что хотите перевести баллы?", AndroidX.AppCompat.App.AlertDialog.ButtonPositive);
        }
    }
}
