/*
 * Checks order and car rules that a user can run into, starting with a car form that refuses a
 * blank number and shows the server's refusal of a number already in use. Cancelling an order is
 * kept by "no" and needs a comment for "Другая причина". Once the shop has started the order, the
 * cancellation is refused. A car pickup order shows its parking map, and an arrival is refused for
 * an order handed out meanwhile. Server state is changed mid-test through OrdersSteps.Orders to
 * stage these cases, and each test signs out in finally.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Common.Profile.Orders.Enums;
using Lanmerio.Tests.Account;
using Xunit;

namespace Lanmerio.Tests.Orders
{
    public class OrdersRulesTests
    {
        [Fact]
        public void CarForm_AnEmptyNumberIsNotSent_AndANumberTheServerRefusesShowsTheFormsError()
        {
            try
            {
                var list = OrdersSteps.SignInAndOpen(Resource.Id.ncv_cars, "UserCarsFragment").RequireView();
                var form = OrdersSteps.OpenCarForm(list);
                var save = form.FindViewById<Button>(Resource.Id.saveButton);
                CarsTests.Type(form, Resource.Id.carColorTextInputLayout, "Красная");
                CarsTests.Type(form, Resource.Id.carBrandTextInputLayout, "Нива");
                // Only spaces: the number counts as empty, so save stays disabled.
                CarsTests.Type(form, Resource.Id.carNumberTextInputLayout, "   ");
                Assert.Equal("Номер автомобиля *", CarsTests.Field(form, Resource.Id.carNumberTextInputLayout).Hint);
                Assert.False(save.Enabled);
                // PutsOfCars counts PUT requests to /ecom/cars; comparing the count before and
                // after the click shows the disabled button sent nothing.
                var sent = PutsOfCars();
                save.PerformClick();
                Assert.True(OrdersSteps.Shown("AddCarPopupFragment"));
                Assert.Equal(sent, PutsOfCars());

                // The number of the car the shopper has already (written with a space).
                CarsTests.Type(form, Resource.Id.carNumberTextInputLayout, "А123ВС 777");
                // With a space the existing car's number "А123ВС777" passes the form, which
                // enables save, but the server refuses it.
                Assert.True(TestApp.WaitFor(() => save.Enabled));
                save.PerformClick();
                var error = form.FindViewById(Resource.Id.errorLayout);
                Assert.True(TestApp.WaitFor(() => error.Visibility == ViewStates.Visible));
                Assert.Equal(new[] { "Не удалось загрузить данные.", "Небольшие технические проблемы,\nпопробуйте обновить экран." }, OrdersSteps.Texts(error));
                // Exactly one PUT was sent, yet the server still holds only the original car, and
                // the form stays open with its error.
                Assert.Equal(sent + 1, PutsOfCars());
                Assert.Single(OrdersSteps.ServerCars);
                Assert.True(OrdersSteps.Shown("AddCarPopupFragment"));
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        [Fact]
        public void CancelAnOrder_NoKeepsIt_AReasonNeedingACommentWaitsForOne_AndAnOrderTheShopStartedIsNotCancelled()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5001);
                var cancel = details.FindViewById<Button>(Resource.Id.CancelOrderButton);
                cancel.PerformClick();
                OrdersSteps.Sheet("AskDoYouWantToCancelOrderFragment").RequireView().FindViewById<Button>(Resource.Id.declineButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => !OrdersSteps.Shown("AskDoYouWantToCancelOrderFragment")));
                // Declining closes the question without going on to the reasons sheet.
                Assert.False(OrdersSteps.Shown("AskForOrderCancellationReasonFragment"));

                // Meanwhile the shop starts collecting the order.
                var order = OrdersSteps.Orders.Find(AccountSteps.RegisteredPhone, 5001);
                // Changed on the server after the details screen loaded, so the screen still
                // offers cancelling and only the server's answer can refuse it.
                order.CustomerStatus = CustomerStatus.InProgress;
                order.IsCancellationPossible = false;

                cancel.PerformClick();
                OrdersSteps.Sheet("AskDoYouWantToCancelOrderFragment").RequireView().FindViewById<Button>(Resource.Id.approveButton).PerformClick();
                var reasons = OrdersSteps.Sheet("AskForOrderCancellationReasonFragment").RequireView();
                var proceed = reasons.FindViewById<Button>(Resource.Id.proceedButton);
                OrdersSteps.Row(reasons, Resource.Id.possibleReasonsRecyclerView, "Другая причина").ItemView.PerformClick();
                Assert.True(TestApp.WaitFor(() => ((RadioButton)OrdersSteps.Row(reasons, Resource.Id.possibleReasonsRecyclerView, "Другая причина").ItemView).Checked));
                // Choosing "Другая причина" keeps proceed disabled until a comment is written.
                Assert.False(proceed.Enabled);
                reasons.FindViewById<EditText>(Resource.Id.reasonDescriptionTextEditText).Text = "Заказал(а) по ошибке";
                Assert.True(TestApp.WaitFor(() => proceed.Enabled));
                proceed.PerformClick();

                var refused = OrdersSteps.Sheet("OrderCannotBeCanceledFragment").RequireView();
                Assert.Equal("Заказ нельзя отменить", refused.FindViewById<TextView>(Resource.Id.screenTitleTextView).Text);
                // No cancellation reaches the server's record.
                Assert.Empty(OrdersSteps.Orders.Cancellations);
                refused.FindViewById(Resource.Id.closeButton).PerformClick();
                // After closing, the details pick up the new status: "Собирается" is shown and the
                // cancel button is hidden.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Texts(details.FindViewById(Resource.Id.ItemView)).Contains("Собирается")
                                                  && cancel.Visibility == ViewStates.Gone));
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        [Fact]
        public void OrderDetails_ACarPickupOrderShowsItsParking_WhoseMapOpensInThePreview()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5003);
                Assert.Equal("Парковка у входа №1, места 1–5", details.FindViewById<TextView>(Resource.Id.LanmerioDriveMapDescriptionTextView).Text);
                Assert.Equal("Я на месте", details.FindViewById<Button>(Resource.Id.ReadyButton).Text);
                details.FindViewById(Resource.Id.LanmerioDriveMapSubtitle).PerformClick();

                Assert.True(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == "ImagePreviewFragment"));
                var preview = TestApp.CurrentScreen().RequireView();
                Assert.Equal("Схема проезда", preview.FindViewById<TextView>(Resource.Id.toolbar_title).Text);
                Assert.EndsWith("drive-map-7", preview.FindViewById<global::Android.Webkit.WebView>(Resource.Id.image_preview_web_view).Url);
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        [Fact]
        public void PickupArea_AnOrderHandedOutMeanwhile_TheShopRefusesTheArrival_AndTheShopperIsTold()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5004);
                details.FindViewById<Button>(Resource.Id.ReadyButton).PerformClick();
                var area = OrdersSteps.Sheet("IssuingAreaPopupFragment").RequireView();
                // The order is marked completed on the server between opening the area sheet and
                // answering yes, so the arrival is sent for an order already handed out.
                OrdersSteps.Orders.Find(AccountSteps.RegisteredPhone, 5004).CustomerStatus = CustomerStatus.Completed;
                area.FindViewById<Button>(Resource.Id.yesButton).PerformClick();

                // The host view of the current activity; its RootView covers the whole window,
                // where the snackbar is looked for.
                var tab = global::Android.App.AndroidHost.CurrentActivity.FindViewById(Resource.Id.host);
                Assert.True(TestApp.WaitFor(() => Snackbars(tab.RootView).Contains("Не удалось загрузить данные.")));
                Assert.Empty(OrdersSteps.Orders.Arrivals);
                Assert.True(OrdersSteps.Shown("IssuingAreaPopupFragment"));
                // The arrival is refused: nothing is recorded, the area sheet stays open, and the
                // already-bringing sheet does not follow.
                Assert.False(OrdersSteps.Shown("AlreadyBringingPopupFragment"));
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        /// <summary>
        /// The messages of the snackbars shown in the view.
        /// </summary>
        private static List<string> Snackbars(View view) =>
            view.Id == Resource.Id.snackbarMessageLabel ? new List<string> { ((TextView)view).Text }
            : view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Snackbars(group.GetChildAt(i))).ToList()
            : new List<string>();

        /// <summary>
        /// Counts the recorded PUT requests whose request line ends with "/ecom/cars", holding a
        /// lock on the shared request list while reading it.
        /// </summary>
        private static int PutsOfCars()
        {
            lock (TestApp.Server.Requests)
                return TestApp.Server.Requests.Count(r => r.Request.StartsWith("PUT ") && r.Request.EndsWith("/ecom/cars"));
        }
    }
}
