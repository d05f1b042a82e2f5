using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Lanmerio.Backend;
using Lanmerio.Tests.Account;
using Xunit;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using static Lanmerio.Tests.Cart.CartSteps;
using static Lanmerio.Tests.Catalog.CatalogSteps;

namespace Lanmerio.Tests.Catalog
{
    public class ProductTileTests
    {
        private static System.Collections.Generic.List<int> Favorites =>
            FavoritesState.Of(TestApp.Server.State).Of(AccountSteps.Accounts.Accounts[AccountSteps.RegisteredPhone]);

        private static View Tile(RecyclerView list, string title) =>
            list.Holders.Select(h => h.ItemView).First(v => v.FindViewById<TextView>(Resource.Id.TitleLabel).Text == title);

        /// <summary>
        /// The heart's background is the filled heart (the drawable a resource id was set as).
        /// </summary>
        private static bool HeartFilled(View tile)
        {
            var heart = tile.FindViewById(Resource.Id.ProductItemFavoriteIcon).Background;
            return heart != null && (int)heart.GetType().GetProperty("ResourceId").GetValue(heart) == Resource.Drawable.ic_heart_filled;
        }

        /// <summary>
        /// The product tile: signed in, on a subcategory's tile the product is put into the cart, raised to two
        /// and lowered to one (each count is the server's cart line), and made a favourite and
        /// taken out again (the server's favourites follow).
        /// </summary>
        [Fact]
        public void ProductTile_QuantityInTheServersCart_AndFavouriteOnAndOff()
        {
            SignInWithEmptyCart();
            lock (Favorites)
                Favorites.Clear();
            try
            {
                var products = OpenProducts("Фрукты и овощи", "Фрукты");
                Repeat(() => Tile(products, "Бананы").FindViewById(Resource.Id.AtctionClickableView).PerformClick(),
                    () => Shopper().Lines.SingleOrDefault(l => l.OfferId == 3)?.Count == 1, "the product did not reach the cart");
                Repeat(() => Tile(products, "Бананы").FindViewById(Resource.Id.IncreaseButton).PerformClick(),
                    () => Shopper().Lines.Single(l => l.OfferId == 3).Count == 2, "the quantity was not raised on the server");
                Wait(() => Tile(products, "Бананы").FindViewById<TextView>(Resource.Id.CountLabel).Text.StartsWith("2"), "the tile does not show two");
                Repeat(() => Tile(products, "Бананы").FindViewById(Resource.Id.DecreaseButton).PerformClick(),
                    () => Shopper().Lines.Single(l => l.OfferId == 3).Count == 1, "the quantity was not lowered on the server");
                Wait(() => Tile(products, "Бананы").FindViewById<TextView>(Resource.Id.CountLabel).Text.StartsWith("1"), "the tile does not show one");

                Assert.False(HeartFilled(Tile(products, "Бананы")));
                Repeat(() => Tile(products, "Бананы").FindViewById(Resource.Id.ProductItemFavoriteIcon).PerformClick(),
                    () => Favorites.SequenceEqual(new[] { 3 }), "the favourite did not reach the server");
                Wait(() => HeartFilled(Tile(products, "Бананы")), "the heart is not filled");
                Repeat(() => Tile(products, "Бананы").FindViewById(Resource.Id.ProductItemFavoriteIcon).PerformClick(),
                    () => Favorites.Count == 0, "the favourite was not taken out on the server");
                Wait(() => !HeartFilled(Tile(products, "Бананы")), "the heart stays filled");
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The product tile's check: a product sold out after the list was loaded is not put into the cart; the
        /// tile's check says so in the code's own message.
        /// </summary>
        [Fact]
        public void ProductTile_AProductSoldOutMeanwhile_IsRefusedWithTheCodesMessage()
        {
            SignInWithEmptyCart();
            var pear = CatalogState.Of(TestApp.Server.State).Products.Single(p => p.Code == "pear");
            try
            {
                var products = OpenProducts("Фрукты и овощи", "Фрукты");
                pear.Stock.Qty = 0;
                AfterLastTap();
                Tile(products, "Груша сочная").FindViewById(Resource.Id.AtctionClickableView).PerformClick();
                Wait(() => AndroidHost.Dialogs.OfType<AlertDialog>().Any(), "no message was shown");
                var dialog = AndroidHost.Dialogs.OfType<AlertDialog>().Last();
                Assert.Equal(("Увы, товара нет в наличии", "Возможно, ограничено наличие для данного региона."), (dialog.Title, dialog.Message));
                dialog.GetButton(AlertDialog.ButtonPositive).PerformClick();
                Assert.Empty(Shopper().Lines);
            }
            finally
            {
                pear.Stock.Qty = 20;
                Leave();
            }
        }

        /// <summary>
        /// Favourites: the favourites the server holds for the user: their hearts filled on the tiles once
        /// signed in; their list, opened from the profile, newest first;
        /// one taken out with its heart leaves the list and the server, the last leaves the empty
        /// text.
        /// </summary>
        [Fact]
        public void Favourites_ListTheServersFavourites_AndAHeartTakesOneOut()
        {
            TestApp.StartMain();
            AccountSteps.SignOut();
            lock (Favorites)
            {
                Favorites.Clear();
                Favorites.AddRange(new[] { 8, 2 });
            }
            AccountSteps.SignIn();
            try
            {
                // Signed in, the tiles show the hearts of the server's favourites.
                var products = OpenProducts("Фрукты и овощи", "Фрукты");
                Wait(() => HeartFilled(Tile(products, "Яблоко зелёное")), "the favourite's heart is not filled");
                Assert.False(HeartFilled(Tile(products, "Бананы")));
                LeaveToHome();

                AccountSteps.OpenProfile().RequireView().FindViewById(Resource.Id.ncv_favorites).PerformClick();
                WaitForScreen("FavoritesFragment");
                var list = List(Resource.Id.productsRecyclerView);
                Wait(() => Loaded(list) && list.Holders.Count == 2, "the favourites did not load");
                Assert.Equal(new[] { "Яблоко зелёное", "Молоко 3,2%" }, Texts(list, Resource.Id.TitleLabel));
                Wait(() => HeartFilled(Tile(list, "Молоко 3,2%")), "the favourite's heart is not filled in the list");

                Repeat(() => Tile(list, "Яблоко зелёное").FindViewById(Resource.Id.ProductItemFavoriteIcon).PerformClick(),
                    () => Favorites.SequenceEqual(new[] { 8 }), "the favourite was not taken out on the server");
                Wait(() => Texts(list, Resource.Id.TitleLabel).SequenceEqual(new[] { "Молоко 3,2%" }), "the product stays in the list");
                Repeat(() => Tile(list, "Молоко 3,2%").FindViewById(Resource.Id.ProductItemFavoriteIcon).PerformClick(),
                    () => Favorites.Count == 0, "the last favourite was not taken out");
                var screen = TestApp.CurrentScreen().RequireView();
                Wait(() => screen.FindViewById(Resource.Id.emptyText).Visibility == ViewStates.Visible, "the empty text is not shown");
                Assert.Equal("В избранном пока нет товаров", screen.FindViewById<TextView>(Resource.Id.emptyText).Text);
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
