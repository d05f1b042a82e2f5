using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Catalog;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class CartTests
    {
        /// <summary>
        /// The cart: lines put in from the catalogue show in the cart tab; a quantity raised, a line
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
                Wait(() => Text(Resource.Id.cartTotalPriceTextView) == "228,00 ₽", "the totals are not shown");

                Repeat(() => Row(rows, "Яблоко красное").FindViewById(Resource.Id.cartItemIncreaseButton).PerformClick(),
                    () => Shopper().Lines.First(l => l.OfferId == 1).Count == 2, "the quantity did not reach the server");
                Wait(() => Row(rows, "Яблоко красное").FindViewById<TextView>(Resource.Id.cartItemCount).Text == "2,00 кг"
                           && Text(Resource.Id.cartTotalPriceTextView) == "357,00 ₽", "the totals did not follow");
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
                Wait(() => Text(Resource.Id.cartTotalPriceTextView) == "258,00 ₽", "the totals did not follow the deletion");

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

        /// <summary>
        /// A cart line shows an old price only for a product on sale: the green apple's 149 ₽ over
        /// its 119 ₽ as the server's cart sends it; none for the red apple, also while its line is
        /// still the catalogue's, the cart not read from an unreachable server.
        /// </summary>
        [Fact]
        public void CartLine_ShowsAnOldPrice_OnlyForAProductOnSale()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", "Яблоко зелёное");
                var rows = OpenCart(1);
                TextView OldPrice(string title) => Row(rows, title).FindViewById<TextView>(Resource.Id.cartItemOldPrice);
                Wait(() => OldPrice("Яблоко зелёное") is { Visibility: ViewStates.Visible, Text: "149,00 ₽" }, "the old price is not shown");
                Assert.Equal("119,00 ₽", Row(rows, "Яблоко зелёное").FindViewById<TextView>(Resource.Id.cartItemPrice).Text);

                // The user leaves the app with Back and comes back; the cart screen is made anew.
                TestApp.OpenTab(Resource.Id.navigation_home);
                AndroidHost.PressBack();
                TestApp.StartMain();
                AddFromCatalog("Фрукты и овощи", "Фрукты", "Яблоко красное");
                using (TestApp.ServerUnreachable())
                {
                    TestApp.OpenTab(Resource.Id.cart_graph);
                    rows = CatalogSteps.List(Resource.Id.cartItemsRecyclerView);
                    Wait(() => rows.Holders.Count == 2 && CatalogSteps.Loaded(rows), "the cart's rows are not shown");
                    Assert.Equal(ViewStates.Gone, OldPrice("Яблоко красное").Visibility);
                }
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Delivery priced by weight: delivered to an address, 12 kg of apples typed in the quantity dialog weigh more
        /// than the store's standard 10 kg: the server adds 25 ₽ for each kilogram over to the
        /// 199 ₽ delivery, and the delivery sheet shows both parts.
        /// </summary>
        [Fact]
        public void DeliveryPrice_ByTheOrdersWeight()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", "Яблоко красное");
                var rows = OpenCart(1);
                ChooseDelivery("тверская 15", "г Москва, ул Тверская, д 15");
                Wait(() => Text(Resource.Id.cartDeliveryPriceTextView) == "199 ₽", "the delivery price is not shown");

                Repeat(() => Row(rows, "Яблоко красное").FindViewById(Resource.Id.cartItemCount).PerformClick(),
                    () => AndroidHost.Dialogs.OfType<AndroidX.AppCompat.App.AlertDialog>().Any(), "the quantity dialog did not open");
                var dialog = AndroidHost.Dialogs.OfType<AndroidX.AppCompat.App.AlertDialog>().Last();
                ((EditText)dialog.View).Text = "12";
                dialog.GetButton(AndroidX.AppCompat.App.AlertDialog.ButtonPositive).PerformClick();
                Wait(() => Shopper().Lines.Single().Count == 12, "the quantity did not reach the server");
                Wait(() => Text(Resource.Id.cartDeliveryPriceTextView) == "249 ₽" && Text(Resource.Id.cartTotalPriceTextView) == "1\u00a0797,00 ₽",
                    "the weight's surcharge is not in the delivery price");

                Catalog.CatalogSteps.AfterLastTap();
                TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.cartDeliveryInfoButton).PerformClick();
                Wait(() => Catalog.CatalogSteps.FindFragment("DeliveryWeightFragment")?.View != null, "the delivery sheet did not open");
                var sheet = Catalog.CatalogSteps.FindFragment("DeliveryWeightFragment").RequireView();
                Assert.Equal("Стоимость доставки до 10,0 кг", sheet.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvDeliveryPriceText).Text);
                Assert.Equal("199,00 ₽", sheet.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvDeliveryPrice).Text);
                Assert.Equal("Доплата за вес, более 10,0 кг", sheet.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvOverPricedeliveryText).Text);
                Assert.Equal("50,00 ₽", sheet.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvOverPricedelivery).Text);
            }
            finally
            {
                Leave();
            }
        }
    }
}
