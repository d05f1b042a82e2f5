/*
 * Checks attaching a plastic card to the loyalty card through the reattach sheet, in two cases.
 * From an active card, a short number is flagged on leaving the field, and a wrong CVC is refused
 * by the server while the card keeps its number. From a blocked card, an options sheet leads to
 * the same form, and the new card takes over both the number and the points. Each test restores
 * the card in finally, and Snackbars walks the view tree to read the refusal message.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class PlasticCardTests
    {
        [Fact]
        public void PlasticCard_AttachedByNumberAndCvc_AWrongCvcRefused_ThenTheCardIsThePlasticOne()
        {
            // Read before the try, so finally can put the card's number back whatever the test
            // changed.
            var number = Card().Number;
            try
            {
                var tab = OpenCardTab();
                System.Threading.Thread.Sleep(350);
                tab.RequireView().FindViewById(Resource.Id.navigation_add_card).PerformClick();
                var sheet = Dialog("LoyaltyCardReattachPlasticFragment").RequireView();
                Assert.Equal("Добавьте пластиковую карту к\nвиртуальной — это удобно!", sheet.FindViewById<TextView>(Resource.Id.subtitle).Text);
                var cardNumber = sheet.FindViewById<EditText>(Resource.Id.cardNumberInput);
                var cvc = sheet.FindViewById<EditText>(Resource.Id.cardCvcInput);
                var activate = sheet.FindViewById<Button>(Resource.Id.signUpButton);

                // A number too short is marked when the field is left.
                cardNumber.RequestFocus();
                cardNumber.Text = "2775";
                // Moving focus to the CVC field is what leaves the number field, and the short
                // number is judged only then.
                cvc.RequestFocus();
                Assert.Equal("Некорректный номер карты", sheet.FindViewById<TextInputLayout>(Resource.Id.cardNumberInputLayout).Error);

                cardNumber.RequestFocus();
                cardNumber.Text = "2775000000109";
                cvc.RequestFocus();
                cvc.Text = "111";
                // Focus goes back to the number field so the CVC field is left as well, the same
                // leave-the-field step that flags the number.
                cardNumber.RequestFocus();
                Assert.True(activate.Enabled);
                activate.PerformClick();
                Assert.True(TestApp.WaitFor(() => Snackbars(sheet.RootView).Contains("Некорректный номер карты или CVV-код")));
                // The refused attempt must not change the server's card: its number still equals
                // the one saved at the start.
                Assert.Equal(number, Card().Number);

                cvc.RequestFocus();
                cvc.Text = "417";
                cardNumber.RequestFocus();
                System.Threading.Thread.Sleep(350);
                activate.PerformClick();
                var done = Dialog("LoyaltyCardReattachedFragment");
                Assert.Equal("2775000000109", Card().Number);
                Assert.Equal("Готово", Text(done, Resource.Id.reattached_close_button));
                Assert.Equal("Карта успешно привязана", Text(done, Resource.Id.reattached_message));
            }
            finally
            {
                Card().Number = number;
                Leave();
            }
        }

        [Fact]
        public void BlockedCard_OffersAnotherPlasticCard_WhichTakesItsPlaceAndPoints()
        {
            var number = Card().Number;
            // The balance before the reissue; the new card is expected to carry exactly this many
            // points.
            var points = Points();
            try
            {
                // Blocked (by the bank) once the user has signed in.
                Lanmerio.Tests.Account.AccountSteps.SignIn();
                // Set after SignIn, so the card tab opened next loads the card as BLOCKED, and its
                // add-card button leads to the reissue options instead of straight to the reattach
                // sheet.
                Card().Status = "BLOCKED";
                TestApp.OpenTab(Resource.Id.cashback_graph);
                Assert.True(TestApp.WaitFor(() => Screen() == "LoyaltyTabFragment"));
                var tab = TestApp.CurrentScreen();
                System.Threading.Thread.Sleep(350);
                tab.RequireView().FindViewById(Resource.Id.navigation_add_card).PerformClick();
                var options = Dialog("LoyaltyCardReissueOptionsFragment");
                Assert.Equal("Карта заблокирована", Text(options, Resource.Id.title));
                options.RequireView().FindViewById(Resource.Id.reattachButton).PerformClick();

                var sheet = Dialog("LoyaltyCardReattachPlasticFragment").RequireView();
                // Unlike the first test, the sheet's promotional subtitle is hidden when it
                // replaces a blocked card.
                Assert.Equal(ViewStates.Gone, sheet.FindViewById(Resource.Id.subtitle).Visibility);
                var cardNumber = sheet.FindViewById<EditText>(Resource.Id.cardNumberInput);
                var cvc = sheet.FindViewById<EditText>(Resource.Id.cardCvcInput);
                cardNumber.RequestFocus();
                cardNumber.Text = "2775000000116";
                cvc.RequestFocus();
                cvc.Text = "852";
                cardNumber.RequestFocus();
                sheet.FindViewById<Button>(Resource.Id.signUpButton).PerformClick();

                Dialog("LoyaltyCardReattachedFragment");
                Assert.Equal("2775000000116", Card().Number);
                Assert.Equal("ACTIVE", Card().Status);
                Assert.Equal(points, Points());
            }
            finally
            {
                Card().Number = number;
                // Both number and status go back, so the next test finds an active card with its
                // original number.
                Card().Status = "ACTIVE";
                Leave();
            }
        }

        /// <summary>
        /// The messages of the snackbars shown in the view.
        /// </summary>
        private static List<string> Snackbars(View view)
        {
            // Depth-first: a TextView with the snackbar message id adds its own text, then each
            // child of a ViewGroup is searched the same way; any other view adds nothing, so a
            // tree without snackbars gives an empty list.
            var found = new List<string>();
            if (view is TextView text && view.Id == Resource.Id.snackbarMessageLabel)
                found.Add(text.Text);
            if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    found.AddRange(Snackbars(group.GetChildAt(i)));
            return found;
        }
    }
}
