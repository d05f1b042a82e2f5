using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Tests.Catalog;
using Xunit;
using static Lanmerio.Tests.Cart.CartSteps;

namespace Lanmerio.Tests.Cart
{
    public class AddressTests
    {
        /// <summary>
        /// City choice: on the address sheet the city is changed in the city list; its store is then the
        /// one offered for pickup, and once saved (the store change confirmed for the cart's line)
        /// the server keeps it and the cart shows its address.
        /// </summary>
        [Fact]
        public void CityChosen_ItsStoreServesThePickup()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Молочные продукты", "Молоко", "Молоко 3,2%");
                OpenCart(1);
                // The sheet's close button closes it.
                OpenAddressSheet().FindViewById(Resource.Id.addressCloseButton).PerformClick();
                Wait(() => CatalogSteps.FindFragment("AddressFragment") == null, "the address sheet did not close");
                CatalogSteps.AfterLastTap();
                var sheet = OpenAddressSheet();
                var city = sheet.FindViewById<TextView>(Resource.Id.addressCityTextView);
                Wait(() => city.Text == "Москва", "the city is not shown");
                // The city's store is listed, with no "no stores in your region" beside it.
                var stores = sheet.FindViewById<RecyclerView>(Resource.Id.addressStoresRecyclerView);
                Wait(() => stores.IsShown && stores.Holders.Count > 0, "no store is listed");
                Assert.False(sheet.FindViewById(Resource.Id.addressNoStoresTextView).IsShown);
                CatalogSteps.AfterLastTap();
                city.PerformClick();
                Wait(() => CatalogSteps.FindFragment("CitySelectionBottomSheet")?.View != null, "the city list did not open");
                var cities = CatalogSteps.FindFragment("CitySelectionBottomSheet").RequireView();
                var list = cities.FindViewById<RecyclerView>(Resource.Id.rvCities);
                Assert.Equal(new[] { "Москва", "Санкт-Петербург" }, list.Holders.Select(h => ((TextView)h.ItemView).Text));
                list.Holders.Single(h => ((TextView)h.ItemView).Text == "Санкт-Петербург").ItemView.PerformClick();
                cities.FindViewById(Resource.Id.saveButton).PerformClick();
                Wait(() => city.Text == "Санкт-Петербург", "the chosen city is not shown");

                PickupIn(sheet, "Магазин на Невском");
                Wait(() => CatalogSteps.FindFragment("ChangeCartItemsPopupFragment")?.View != null, "the store change was not asked about");
                CatalogSteps.FindFragment("ChangeCartItemsPopupFragment").RequireView().FindViewById(Resource.Id.changeCartItemsConfirmButton).PerformClick();
                Wait(() => Shopper().StoreId == 12 && Shopper().Method == ReceivingMethod.Pickup, "the store did not reach the server");
                Wait(() => Text(Resource.Id.cartReceiveAddressTextView) == "Санкт-Петербург, Невский пр., 10", "the cart does not show the store");
            }
            finally
            {
                // The account's store on the server goes back to none, so the tests after this one
                // that sign in without emptying the cart are not served the other city's offers.
                Shopper().StoreId = null;
                Leave();
            }
        }

        /// <summary>
        /// The delivery address: delivery chosen on the address sheet; the street typed gets the server's
        /// suggestions of the city; the one tapped is checked for a store that delivers there and,
        /// saved, becomes the user's delivery address on the server and the cart's address.
        /// </summary>
        [Fact]
        public void DeliveryAddress_FromTheServersSuggestions_SavedOnTheServer()
        {
            SignInWithEmptyCart();
            try
            {
                AddFromCatalog("Молочные продукты", "Молоко", "Молоко 3,2%");
                OpenCart(1);
                ChooseDelivery("тверская 7", "г Москва, ул Тверская, д 7");
                Wait(() => Text(Resource.Id.cartReceiveAddressTextView) == "г Москва, ул Тверская, д 7", "the cart does not show the address");
            }
            finally
            {
                Leave();
            }
        }
    }
}
