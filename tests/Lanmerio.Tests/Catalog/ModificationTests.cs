/*
 * Drives the product screens through their views to check that a bread with a slicing modification
 * can be carted only with a slicing chosen. It is checked once from the product's details and once
 * from its tile in the product list. Both tests start from a signed-in shopper with an empty cart
 * and end in Leave. Each checks the result twice: in the views, and in the server's record of the
 * shopper's cart read through Shopper(), where the line for offer 11 must carry the code and value
 * pair the pick maps to.
 */
using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Catalog
{
    public class ModificationTests
    {
        /// <summary>
        /// Bread sold whole or sliced: on its details, the to-cart button is off until the
        /// slicing is picked; "sliced" picked, the row shows it and the bread goes into the
        /// server's cart with that modification.
        /// </summary>
        [Fact]
        public void ProductDetails_AModificationPicked_GoesIntoTheCartWithTheProduct()
        {
            // Because the cart starts empty, the later Lines.Single() calls can find the bread's
            // line; a leftover line would make them throw.
            SignInWithEmptyCart();
            // Setup sits before try, so Leave in finally runs whether the steps pass or an
            // assertion throws.
            try
            {
                Tap(OpenCatalog(), Resource.Id.title, "Хлеб");
                WaitForScreen("ProductsFragment");
                var products = List(Resource.Id.productsRecyclerView);
                // The list fills asynchronously, so the wait needs both the loaded state and the
                // bread's title among the bound rows before it is tapped.
                Wait(() => Loaded(products) && Texts(products, Resource.Id.TitleLabel).Contains("Хлеб белый"), "the breads did not load");
                Tap(products, Resource.Id.TitleLabel, "Хлеб белый");
                WaitForScreen("ProductDetailsFragment");
                var screen = TestApp.CurrentScreen().RequireView();
                var button = screen.FindViewById<Button>(Resource.Id.toCartButton);
                // The modifications view holds an outer list with one row per modification, and
                // each row holds an inner list of values under the same id, read further down.
                var pickers = screen.FindViewById(Resource.Id.modificationsView).FindViewById<RecyclerView>(Resource.Id.contentModifications_list);
                // The button's label and the pickers are waited for together, so the assertions
                // below never run against a half-bound screen.
                Wait(() => button.Text == "В корзину" && Loaded(pickers), "the details did not load");
                // Single() also asserts that the bread has exactly one modification.
                var row = pickers.Holders.Single().ItemView;
                Assert.Equal("Нарезка:", row.FindViewById<TextView>(Resource.Id.cellJustTextAppearance_textView).Text);
                Assert.Equal("выберите нарезка", row.FindViewById<TextView>(Resource.Id.cellModificationImage_textView).Text);
                // With no value picked, the to-cart button must be disabled; this is the gate the
                // test is about.
                Assert.False(button.Enabled);

                var values = row.FindViewById<RecyclerView>(Resource.Id.contentModifications_list);
                // The values must appear in this order: whole first, sliced second.
                Assert.Equal(new[] { "Целым", "Нарезанный" }, Texts(values, Resource.Id.cellModificationValueText_textView));
                Tap(values, Resource.Id.cellModificationValueText_textView, "Нарезанный");
                // The pick counts only once the row's label changes from the prompt to the chosen
                // value and the button turns on.
                Wait(() => row.FindViewById<TextView>(Resource.Id.cellModificationImage_textView).Text == "Нарезанный" && button.Enabled,
                    "the pick is not shown");

                // The click goes through Repeat together with the server-side condition, offer 11
                // among the shopper's lines, instead of being clicked once.
                Repeat(() => button.PerformClick(), () => Shopper().Lines.Any(l => l.OfferId == 11), "the bread did not reach the cart");
                var line = Shopper().Lines.Single();
                Assert.Equal(1, line.Count);
                // The modification is read by its code and value keys: the sliced value picked on
                // screen must reach the server as the pair slicing, sliced.
                Assert.Equal(("slicing", "sliced"), (line.Modifications.Single().Value<string>("code"), line.Modifications.Single().Value<string>("value")));
                // Checked only after the server has the line: the button's label changes from the
                // to-cart text to one starting with the in-cart text.
                Wait(() => button.Text.StartsWith("В корзине"), "the button does not show the cart's count");
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// Bread sold whole or sliced, from the tile: "to cart" on the bread's tile opens the slicing's sheet, which starts
        /// on its first value; "sliced" picked, the sheet closes and the bread goes into the
        /// server's cart with that modification.
        /// </summary>
        [Fact]
        public void ProductTile_ToCartOpensTheModificationsSheet_AndThePickGoesIntoTheCart()
        {
            SignInWithEmptyCart();
            try
            {
                Tap(OpenCatalog(), Resource.Id.title, "Хлеб");
                WaitForScreen("ProductsFragment");
                var products = List(Resource.Id.productsRecyclerView);
                Wait(() => Loaded(products) && Texts(products, Resource.Id.TitleLabel).Contains("Хлеб белый"), "the breads did not load");
                // Called before clicking the tile's view directly, as before every direct
                // PerformClick in these tests.
                AfterLastTap();
                // The tile is found by its title among the bound holders, and its
                // AtctionClickableView is clicked, not the tile itself.
                products.Holders.Select(h => h.ItemView).First(v => v.FindViewById<TextView>(Resource.Id.TitleLabel).Text == "Хлеб белый")
                    .FindViewById(Resource.Id.AtctionClickableView).PerformClick();

                // The sheet is found as a fragment by name; waiting for its View means RequireView
                // below has an inflated view to return.
                Wait(() => FindFragment("ModificationDropDownFragment")?.View != null, "the modification's sheet did not open");
                var sheet = FindFragment("ModificationDropDownFragment").RequireView();
                Assert.Equal("Выберите нарезка", sheet.FindViewById<TextView>(Resource.Id.modificationDropDownTitle).Text);
                var options = sheet.FindViewById<RecyclerView>(Resource.Id.modificationDropDownOptions);
                Wait(() => Loaded(options), "the options are not shown");
                // Each holder's ItemView is cast to RadioButton; the sheet must open with whole
                // checked and sliced unchecked.
                Assert.Equal(new[] { ("Целым", true), ("Нарезанный", false) },
                    options.Holders.Select(h => (RadioButton)h.ItemView).Select(r => (r.Text, r.Checked)));
                AfterLastTap();
                options.Holders.Select(h => (RadioButton)h.ItemView).Single(r => r.Text == "Нарезанный").PerformClick();

                // A single wait covers both effects of the pick: the sheet is gone and offer 11 is
                // in the server's cart.
                Wait(() => FindFragment("ModificationDropDownFragment") == null && Shopper().Lines.Any(l => l.OfferId == 11), "the pick did not reach the cart");
                var line = Shopper().Lines.Single();
                // The tile path must produce the same slicing, sliced pair as the details path.
                Assert.Equal(("slicing", "sliced"), (line.Modifications.Single().Value<string>("code"), line.Modifications.Single().Value<string>("value")));
            }
            finally
            {
                Leave();
            }
        }
    }
}
