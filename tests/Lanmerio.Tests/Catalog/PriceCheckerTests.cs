using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Android.Ecom.PriceChecker;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Catalog.CatalogSteps;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Lanmerio.Tests.Catalog
{
    public class PriceCheckerTests
    {
        /// <summary>
        /// The camera sees the barcode while the price checker decodes.
        /// </summary>
        private static void Scan(string code)
        {
            AfterLastTap();
            var camera = TestApp.CurrentScreen().RequireView().FindViewById<LanmerioBarcodeView>(Resource.Id.barcode_view);
            Assert.True(TestApp.WaitFor(() => camera.IsDecoding));
            AndroidHost.OnMainThread(() =>
            {
                camera.PerformScan(code);
                return 0;
            });
        }

        /// <summary>
        /// The price checker: signed in, at the next start home's price checker button opens the scanner; a code the store does not
        /// know shows the checker's message and, once it is closed, the camera reads again; a milk's
        /// barcode opens the product the server found for it, with its price.
        /// </summary>
        [Fact]
        public void PriceChecker_ScannedCodeShowsTheProductAndPrice_AnUnknownCodeItsMessage()
        {
            AccountSteps.SignIn();
            try
            {
                // Home offers the price checker to a signed-in user from its next start.
                TestApp.StartMain();
                TestApp.OpenTab(Resource.Id.navigation_home);
                var button = TestApp.CurrentScreen().RequireView().FindViewById(Resource.Id.price_checker_button);
                Assert.True(TestApp.WaitFor(() => button.Visibility == ViewStates.Visible));
                AfterLastTap();
                button.PerformClick();
                WaitForScreen("PriceCheckerFragment");
                Assert.Equal("Проверка цены", TestApp.CurrentScreen().RequireView().FindViewById<TextView>(Resource.Id.textViewTitle).Text);

                Scan("4600000000000");
                Assert.True(TestApp.WaitFor(() => AndroidHost.Dialogs.OfType<AlertDialog>().Any()));
                var dialog = AndroidHost.Dialogs.OfType<AlertDialog>().Last();
                Assert.Equal("Товар не найден", dialog.Title);
                Assert.Equal("Товара со штрихкодом 4600000000000 нет в ассортименте магазина", dialog.Message);
                dialog.GetButton(AlertDialog.ButtonPositive).PerformClick();

                Scan("4607001000018");
                WaitForScreen("ProductDetailsFragment");
                var screen = TestApp.CurrentScreen().RequireView();
                Assert.True(TestApp.WaitFor(() => screen.FindViewById<TextView>(Resource.Id.productTitle).Text == "Молоко 3,2%"));
                Assert.Contains("89", screen.FindViewById<TextView>(Resource.Id.productPrice).Text);
            }
            finally
            {
                AccountSteps.CloseDialogs();
                LeaveToHome();
                AccountSteps.SignOut();
            }
        }
    }
}
