/*
 * Covers home's content as the test server serves it: the region's slider banner and the promotion
 * and product screens it leads to, a pull-to-refresh that picks up a promotion the server gained
 * after start, and the sales-and-news list whose item deeplinks into the catalogue. The tests
 * share TestApp.Server.State. The refresh test therefore adds its promotion under a lock on the
 * list and removes it in finally, then refreshes again so the second slider is hidden for later
 * tests. Every test starts at home and restarts home when it ends.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Lanmerio.Android;
using Lanmerio.Android.Controls;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.AdminTool.DTO;
using Xunit;
using static Lanmerio.Tests.Home.HomeSteps;

namespace Lanmerio.Tests.Home
{
    public class HomeTests
    {
        [Fact]
        public void Home_ShowsTheRegionsBanner_ItOpensThePromotion_ThenItsProduct()
        {
            HomeSteps.StartHome();
            try
            {
                var home = TestApp.CurrentScreen().RequireView();
                var slider = home.FindViewById<SliderView>(Resource.Id.first_carousel);
                // The wait needs the slider shown with at least one bound page, so the
                // Assert.Single below never counts an unfilled pager.
                Assert.True(TestApp.WaitFor(() => slider.IsShown && slider.ViewPager.Holders.Count > 0));
                // The guest's region is the default one (1): its slider promotion only; the other region's is not shown.
                Assert.Single(slider.ViewPager.Holders);
                Assert.Equal(ViewStates.Gone, home.FindViewById<SliderView>(Resource.Id.second_carousel).Visibility);

                slider.ViewPager.Holders[0].ItemView.PerformClick();
                Assert.True(WaitForScreen("PromotionFragment"));
                var page = TestApp.CurrentScreen().RequireView();
                Assert.True(TestApp.WaitFor(() => page.FindViewById<TextView>(Resource.Id.textView_toolbarTitle).Text == "Скидки на фрукты"));
                var web = page.FindViewById<WebView>(Resource.Id.webView);
                // The promotion's description is checked in the data loaded into the WebView, not
                // in a TextView.
                Assert.Contains("Минус 20% на фрукты", web.Data);

                // A product link in the promotion's text opens the product's card over the promotion.
                web.ClickLink("https://shop.example/product/1001");
                Assert.True(WaitForScreen("ProductDetailsFragment"));
                AndroidHost.PressBack();
                // The failure message lists the current screen, the activities and the dialogs, so
                // a failed back press shows where the user was taken instead.
                Assert.True(WaitForScreen("PromotionFragment"), Screen() + string.Join(",", AndroidHost.Activities) + string.Join(",", AndroidHost.Dialogs));
            }
            finally
            {
                StartHome();
            }
        }

        [Fact]
        public void PullToRefresh_ShowsWhatTheServerAddedSince()
        {
            StartHome();
            // The promotion is placed in the second slider, which is gone while no promotion has
            // that position; the refresh is seen through that slider going from hidden to one
            // page.
            var added = new PromotionDto
            {
                Id = 190, Kind = PromotionKind.Native, Name = "Выходные", Picture = "https://cdn.shop.example/promo/190.png",
                PositionSingle = PromotionPosition.SecondSlider, Description = "Скидки по выходным",
            };
            var refresh = TestApp.CurrentScreen().RequireView().FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
            var second = TestApp.CurrentScreen().RequireView().FindViewById<SliderView>(Resource.Id.second_carousel);
            try
            {
                // The list is locked so the server's handling of requests does not read it while
                // it changes.
                lock (TestApp.Server.State.Promotions)
                    TestApp.Server.State.Promotions.Add(added);
                refresh.PerformRefresh();
                Assert.True(TestApp.WaitFor(() => second.IsShown && second.ViewPager.Holders.Count == 1));
                // The spinner must stop as well, which shows that the refresh finished after the
                // new data arrived.
                Assert.True(TestApp.WaitFor(() => !refresh.Refreshing));
            }
            finally
            {
                lock (TestApp.Server.State.Promotions)
                    TestApp.Server.State.Promotions.Remove(added);
                refresh.PerformRefresh();
                // The result is not asserted; cleanup only waits for the slider to hide again.
                TestApp.WaitFor(() => second.Visibility == ViewStates.Gone);
            }
        }

        [Fact]
        public void SalesAndNews_ListsTheNews_ALinkedOneOpensItsSection()
        {
            StartHome();
            try
            {
                TestApp.CurrentScreen().RequireView().FindViewById<ViewGroup>(Resource.Id.salesAndNewsBtn).PerformClick();
                Assert.True(WaitForScreen("SalesAndNewsFragment"));
                var list = TestApp.CurrentScreen().RequireView().FindViewById<RecyclerView>(Resource.Id.salesAndNewsRecyclerView);
                // The server's data holds exactly one news item.
                Assert.True(TestApp.WaitFor(() => list.Visibility == ViewStates.Visible && list.Holders.Count == 1));
                Assert.Equal("Новый каталог", list.Holders.Single().ItemView.FindViewById<TextView>(Resource.Id.title).Text);

                // The news item names the catalogue as its deeplink: the tap switches to that tab.
                list.Holders.Single().ItemView.PerformClick();
                Assert.True(WaitForScreen("CatalogFragment"));
            }
            finally
            {
                StartHome();
            }
        }
    }
}
