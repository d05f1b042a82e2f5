using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;
using static Lanmerio.Tests.Home.HomePopupSteps;

namespace Lanmerio.Tests.Home
{
    public class CartHighlightTests
    {
        /// <summary>
        /// A tap, lifted at that point of the screen, on the highlight's dimmed layer.
        /// </summary>
        private static void TapAt(View layer, int x, int y) =>
            layer.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, x, y, 0));

        /// <summary>
        /// The cart highlight: 586 ₽ of fruit to be delivered, below the store's 1000 ₽ for delivery but above its
        /// 500 ₽ for pickup: "checkout" dims the cart but for its pickup methods, saying what
        /// delivery still needs. A tap beside them closes it and delivery stays; a tap on store
        /// pickup, shown again, chooses it, and the server keeps the choice.
        /// </summary>
        [Fact]
        public void CheckoutBelowTheDeliveryMinimum_HighlightsPickup_ATapOnItChoosesIt()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Фрукты и овощи", "Фрукты", "Яблоко красное", "Яблоко зелёное", "Груша сочная", "Апельсины");
                OpenCart(4);
                ChooseDelivery("тверская 15", "г Москва, ул Тверская, д 15");
                var cart = TestApp.CurrentScreen().RequireView();
                // The pickup methods' places on the screen, as the layout puts them in a row.
                cart.FindViewById(Resource.Id.cartPickupMethodView).Layout(40, 900, 520, 980);
                cart.FindViewById(Resource.Id.cartCarPickupMethodView).Layout(560, 900, 1040, 980);

                Repeat(() => cart.FindViewById(Resource.Id.cartCheckoutButton).PerformClick(),
                    () => Dialog("HighlightScreenFragment") != null, "the highlight was not shown");
                var layer = Dialog("HighlightScreenFragment").RequireView();
                Assert.Equal("Ваш заказ можно забрать в\u00A0магазине самовывозом или\u00A0на авто", layer.FindViewById<TextView>(Resource.Id.highlightTitleTextView).Text);
                Assert.Equal("Если нужна доставка, добавьте товары еще на 414 ₽", layer.FindViewById<TextView>(Resource.Id.highlightDescriptionTextView).Text);
                TapAt(layer, 500, 300);
                Assert.True(TestApp.WaitFor(() => Dialog("HighlightScreenFragment") == null));
                Assert.Equal("CartFragment", TestApp.CurrentScreen().GetType().Name);
                Assert.Equal(ReceivingMethod.Delivery, Shopper().Method);

                Repeat(() => cart.FindViewById(Resource.Id.cartCheckoutButton).PerformClick(),
                    () => Dialog("HighlightScreenFragment") != null, "the highlight was not shown again");
                TapAt(Dialog("HighlightScreenFragment").RequireView(), 200, 940);
                Assert.True(TestApp.WaitFor(() => Dialog("HighlightScreenFragment") == null));
                Wait(() => Catalog.CatalogSteps.FindFragment("AddressFragment")?.View != null, "the pickup's store choice did not open");
                var sheet = Catalog.CatalogSteps.FindFragment("AddressFragment").RequireView();
                Assert.True(TestApp.WaitFor(() => sheet.FindViewById<CompoundButton>(Resource.Id.addressPickupRadioButton).Checked));
                PickupIn(sheet, "Магазин на Тверской");
                Wait(() => Shopper().Method == ReceivingMethod.Pickup, "pickup did not reach the server");
            }
            finally
            {
                Leave();
            }
        }
    }
}
