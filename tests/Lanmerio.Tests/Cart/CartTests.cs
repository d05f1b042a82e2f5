using System.Linq;
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class CartTests
    {
        /// <summary>
        /// J25: lines put in from the catalogue show in the cart tab; a quantity raised, a line
        /// commented, a line lowered to zero (and deleted on "Да"), the cart cleared: each change
        /// goes to the server, whose cart (read again after each change) the totals follow.
        /// </summary>
        [Fact]
        public void Cart_LinesFromCatalogue_ChangedCommentedDeletedCleared_OnTheServer()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", "Яблоко красное", "Бананы");
                var rows = OpenCart(2);
                Wait(() => Text(Resource.Id.cartTotalPriceTextView) == "¤228.00", "the totals are not shown");

                Repeat(() => Row(rows, "Яблоко красное").FindViewById(Resource.Id.cartItemIncreaseButton).PerformClick(),
                    () => Shopper().Lines.First(l => l.OfferId == 1).Count == 2, "the quantity did not reach the server");
                Wait(() => Row(rows, "Яблоко красное").FindViewById<TextView>(Resource.Id.cartItemCount).Text == "2,00 кг"
                           && Text(Resource.Id.cartTotalPriceTextView) == "¤357.00", "the totals did not follow");
                Assert.Equal(357m, Carts.TotalsOf(Shopper()).Sum);

                Repeat(() =>
                {
                    var banana = Row(rows, "Бананы");
                    banana.FindViewById(Resource.Id.cartItemAddCommentButton).PerformClick();
                    banana.FindViewById<EditText>(Resource.Id.cartItemCommentInput).Text = "  спелые  ";
                    banana.FindViewById(Resource.Id.cartItemSaveCommentButton).PerformClick();
                }, () => Shopper().Lines.First(l => l.OfferId == 3).Comment == "спелые", "the comment did not reach the server");
                Wait(() => Row(rows, "Бананы").FindViewById<TextView>(Resource.Id.cartItemCommentText).Text == "спелые", "the comment is not shown");

                Repeat(() => Row(rows, "Бананы").FindViewById(Resource.Id.cartItemDecreaseButton).PerformClick(),
                    () => AndroidHost.Dialogs.Count > 0, "no confirmation was asked");
                Assert.Equal("Вы точно хотите удалить товар?", Confirm());
                Wait(() => Shopper().Lines.Count == 1 && rows.Holders.Count == 1, "the line was not deleted");
                Wait(() => Text(Resource.Id.cartTotalPriceTextView) == "¤258.00", "the totals did not follow the deletion");

                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartClearButton).PerformClick();
                Assert.Equal("Вы действительно хотите удалить товары?", Confirm());
                Wait(() => Shopper().Lines.Count == 0, "the cart was not cleared on the server");
                OpenCart(0);
                Assert.Equal("В вашей корзине пусто", Text(Resource.Id.cartEmptyTitleTextView));
            }
            finally
            {
                Leave();
            }
        }
    }
}
