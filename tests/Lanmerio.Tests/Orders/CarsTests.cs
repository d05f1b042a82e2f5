/*
 * Adds a car through the cars screen and then edits it, checking both the server's car list and
 * the rows shown. Field and Type are shared with OrdersRulesTests; Type writes straight into the
 * EditText inside a TextInputLayout. The shopper is signed out in finally.
 */
using System.Linq;
using Android.Widget;
using Google.Android.Material.TextField;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
using Xunit;

namespace Lanmerio.Tests.Orders
{
    public class CarsTests
    {
        [Fact]
        public void UserCars_AddACarThenEditIt_TheServerKeepsThemAndTheListShowsThem()
        {
            try
            {
                var list = OrdersSteps.SignInAndOpen(Resource.Id.ncv_cars, "UserCarsFragment").RequireView();
                var form = OrdersSteps.OpenCarForm(list);
                Type(form, Resource.Id.carNumberTextInputLayout, "В456ОР199");
                Type(form, Resource.Id.carColorTextInputLayout, "Синяя");
                Type(form, Resource.Id.carBrandTextInputLayout, "Киа");
                form.FindViewById<Button>(Resource.Id.saveButton).PerformClick();

                // The shopper starts with one car, so a count of two means the new one was saved,
                // and the add sheet must also have closed.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.ServerCars.Count == 2 && !OrdersSteps.Shown("AddCarPopupFragment")));
                var added = OrdersSteps.ServerCars.Single(c => c.CarNumber == "В456ОР199");
                Assert.True(added.Default && added.CarColor == "Синяя" && added.CarMark == "Киа");
                // The new car becomes the default, and the existing one loses the flag.
                Assert.False(OrdersSteps.ServerCars.Single(c => c.CarNumber == "А123ВС777").Default);
                var row = OrdersSteps.Row(list, Resource.Id.carsRecyclerView, "Синяя Киа");

                row.ItemView.FindViewById(Resource.Id.userCarCell).PerformClick();
                form = OrdersSteps.Sheet("EditCarPopupFragment").RequireView();
                var save = form.FindViewById<Button>(Resource.Id.saveButton);
                Assert.Equal("В456ОР199", Field(form, Resource.Id.carNumberTextInputLayout).EditText.Text);
                // The edit form opens with the saved values and keeps saving off until something
                // changes.
                Assert.False(save.Enabled);
                Type(form, Resource.Id.carColorTextInputLayout, "Серая");
                Assert.True(TestApp.WaitFor(() => save.Enabled));
                save.PerformClick();

                // Matched by Id, so the edit is seen to change the same car rather than add one;
                // the count staying at 2 confirms it.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.ServerCars.Single(c => c.Id == added.Id).CarColor == "Серая"));
                Assert.Equal(2, OrdersSteps.ServerCars.Count);
                OrdersSteps.Row(list, Resource.Id.carsRecyclerView, "Серая Киа");
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        internal static TextInputLayout Field(global::Android.Views.View form, int id) => form.FindViewById<TextInputLayout>(id);

        internal static void Type(global::Android.Views.View form, int id, string text) => Field(form, id).EditText.Text = text;
    }
}
