/*
 * Covers the pickup hand-over: telling the store the shopper has arrived, either by car or at the
 * counter, and choosing the car the order is brought to. Each flow starts from the orders list or
 * an order's details and passes through bottom sheets found by fragment name. It ends with the
 * fake server's Arrivals entry for the order and a popup saying the order is on its way. Arrivals
 * maps an order number to the car id that was sent, or null when no car was given. Each test signs
 * out in finally.
 */
using System.Linq;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Android.Drive;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Tests.Account;
using Xunit;

namespace Lanmerio.Tests.Orders
{
    public class PickupTests
    {
        [Fact]
        public void CarPickup_IHaveArrived_TheServerIsTold_AndTheOrderIsAlreadyBeingBrought()
        {
            try
            {
                var orders = OrdersSteps.OpenOrders();
                // The merged card of ready orders has its own button, which starts the arrival
                // flow.
                OrdersSteps.Row(orders, Resource.Id.ordersRecyclerView, "2 заказа готовы к выдаче").ItemView.FindViewById(Resource.Id.getOrdersButton).PerformClick();

                var arrived = OrdersSteps.Sheet("AskIsPersonArrivedFragment").RequireView();
                var car = arrived.FindViewById<UserCarCell>(Resource.Id.defaultCarCell);
                // The sheet loads the default car asynchronously, so the test waits until the cell
                // shows the plate and the colour with the make.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Texts(car).SequenceEqual(new[] { "А123ВС777", "Белая Лада" })));
                arrived.FindViewById<Button>(Resource.Id.yesButton).PerformClick();

                // Yes sends the arrival of order 5003 with the default car, id 1.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Orders.Arrivals.TryGetValue(5003, out var carId) && carId == 1));
                var bringing = OrdersSteps.Sheet("AlreadyBringingPopupFragment").RequireView();
                Assert.Equal("Заказ уже несут", bringing.FindViewById<TextView>(Resource.Id.tvTitle).Text);
                // Once the already-bringing popup shows, the arrival sheet is closed.
                Assert.False(OrdersSteps.Shown("AskIsPersonArrivedFragment"));
                bringing.FindViewById<TextView>(Resource.Id.tvButton).PerformClick();
                // The popup's button closes it.
                Assert.True(TestApp.WaitFor(() => !OrdersSteps.Shown("AlreadyBringingPopupFragment")));
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        [Fact]
        public void PickupArea_ShowsWhereTheOrderIsHandedOut_YesTellsTheServer_AndTheOrderIsAlreadyBeingBrought()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5004);
                var ready = details.FindViewById<Button>(Resource.Id.ReadyButton);
                // Order 5004 is handed out at a counter rather than to a car, so the ready button
                // reads as being in the pickup area and opens a different sheet.
                Assert.Equal("Я в зоне выдачи", ready.Text);
                ready.PerformClick();

                var area = OrdersSteps.Sheet("IssuingAreaPopupFragment").RequireView();
                // In order, the sheet shows its question, where the order is handed out, and the
                // two answers.
                Assert.Equal(new[] { "Вы в зоне выдачи?", "Стойка выдачи у входа №2", "Да, я на месте", "Нет" }, OrdersSteps.Texts(area));
                area.FindViewById<Button>(Resource.Id.yesButton).PerformClick();

                // The arrival is sent with no car: the entry exists and its car id is null.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Orders.Arrivals.TryGetValue(5004, out var carId) && carId == null));
                OrdersSteps.Sheet("AlreadyBringingPopupFragment");
                Assert.False(OrdersSteps.Shown("IssuingAreaPopupFragment"));
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }

        [Fact]
        public void SelectCar_ListsTheShoppersCars_TheTappedOneBecomesTheDefaultAndTheOrderIsBroughtToIt()
        {
            try
            {
                var details = OrdersSteps.OpenOrder(OrdersSteps.OpenOrders(), 5003);
                // The second car is added on the fake server before the flow opens, so the car
                // list the sheet loads includes it. Its id comes from the cars' id counter.
                OrdersSteps.ServerCars.Add(new CarDto { Id = OrdersSteps.Cars.NewId(), CarNumber = "Е777КХ750", CarColor = "Чёрная", CarMark = "Шкода" });
                details.FindViewById<Button>(Resource.Id.ReadyButton).PerformClick();
                var arrived = OrdersSteps.Sheet("AskIsPersonArrivedFragment").RequireView();
                var car = arrived.FindViewById<UserCarCell>(Resource.Id.defaultCarCell);
                // Waits for the current default car to show, then taps it to change cars.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Texts(car).FirstOrDefault() == "А123ВС777"));
                car.PerformClick();

                var select = OrdersSteps.Sheet("SelectCarFragment").RequireView();
                // The list holds the shopper's cars plus a row for adding another.
                OrdersSteps.Row(select, Resource.Id.carsRecyclerView, "А123ВС777");
                OrdersSteps.Row(select, Resource.Id.carsRecyclerView, "Добавить автомобиль");
                var chosen = OrdersSteps.ServerCars.Single(c => c.CarNumber == "Е777КХ750");
                // The list is rebuilt when the cars reload from the server; a tap on a row it dropped
                // meanwhile is lost, so the user taps again.
                bool Chosen() => OrdersSteps.ServerCars.ToList().Any(c => c.Default && c.CarNumber == "Е777КХ750");
                // At most three taps, each followed by up to 50 waits of 100 ms, so about five
                // seconds per tap before the next try.
                for (var i = 0; i < 3 && !Chosen(); i++)
                {
                    OrdersSteps.Row(select, Resource.Id.carsRecyclerView, "Е777КХ750").ItemView.FindViewById(Resource.Id.userCarCell).PerformClick();
                    for (var waited = 0; waited < 50 && !Chosen(); waited++)
                        System.Threading.Thread.Sleep(100);
                }

                // The tapped car becomes the only default on the server, and the selection sheet
                // closes.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.ServerCars.Single(c => c.Default).Id == chosen.Id && !OrdersSteps.Shown("SelectCarFragment")));
                // Back on the arrival sheet, the cell now shows the new car's plate and its colour
                // with the make.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Texts(car).SequenceEqual(new[] { "Е777КХ750", "Чёрная Шкода" })));
                arrived.FindViewById<Button>(Resource.Id.yesButton).PerformClick();
                // Yes sends the arrival with the new car's id.
                Assert.True(TestApp.WaitFor(() => OrdersSteps.Orders.Arrivals.TryGetValue(5003, out var carId) && carId == chosen.Id));
                OrdersSteps.Sheet("AlreadyBringingPopupFragment");
            }
            finally
            {
                AccountSteps.SignOut();
            }
        }
    }
}
