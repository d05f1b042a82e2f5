/*
 * Opens the points expiration screen from the card tab and checks the basic balance, the express
 * points and the batches about to expire with their date labels; Leave runs in finally.
 */
using System;
using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android;
using Xunit;
using static Lanmerio.Tests.Loyalty.LoyaltySteps;

namespace Lanmerio.Tests.Loyalty
{
    public class PointsExpirationTests
    {
        [Fact]
        public void PointsExpiration_ShowsTheBalance_AndTheBatchesToComeByDate()
        {
            try
            {
                var screen = Tap(OpenCardTab(), Resource.Id.loyalty_card_view_points_burning, "LoyaltyCardPointsExpirationFragment");
                var list = screen.RequireView().FindViewById<RecyclerView>(Resource.Id.points_expiration_list);
                Assert.True(TestApp.WaitFor(() => Texts(list, Resource.Id.points_expiration_item_points).Length == 3));

                // The basic balance is shown as a whole number: Points() is cut down by the int
                // cast, so 1234.56 must read "1234".
                Assert.Equal(((int)Points()).ToString(), Text(screen, Resource.Id.points_expiration_basic_points_value));
                Assert.Equal("20", Text(screen, Resource.Id.points_expiration_express_points_value));
                // Two batches in ten days, one in forty; the one that expired three days ago is gone.
                Assert.Equal(new[] { "50,00", "30,00", "100,00" }, Texts(list, Resource.Id.points_expiration_item_points));
                var dates = Texts(list, Resource.Id.points_expiration_date_label);
                // Three amounts but only two labels: the two batches due in ten days share one
                // date.
                Assert.Equal(2, dates.Length);
                // The label starts with the day of the month and a space; the space keeps day 5
                // from matching a label that starts "15 ".
                Assert.StartsWith($"{DateTime.Today.AddDays(10).Day} ", dates[0]);
                Assert.StartsWith($"{DateTime.Today.AddDays(40).Day} ", dates[1]);
            }
            finally
            {
                Leave();
            }
        }
    }
}
