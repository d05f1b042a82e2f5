using System.Threading;
using Android.App;
using Android.Widget;
using Lanmerio.Android;
using Lanmerio.Tests.Account;
using Xunit;
using static Lanmerio.Tests.Home.HomePopupSteps;

namespace Lanmerio.Tests.Home
{
    public class TourTests
    {
        /// <summary>
        /// The tooltip tour: on a device that never showed the tour, the sign-out starts a new session: home shows
        /// the tour, each "Далее" moves to the next target, "Понятно" closes it; the device counts the
        /// session and a new start in the same session shows none.
        /// </summary>
        [Fact]
        public void HomeTour_GoesThroughEachStep_AndIsNotShownAgainInTheSession()
        {
            AccountSteps.SignIn();
            try
            {
                ToursShown = 0;
                SignOutKeepingTheTour();
                WalkTheTour("Поиск", "Карта лояльности", "Акции", "Акции и новости", "Сезонные предложения", "Мои предложения", "Рекомендации");
                Assert.Equal(1, ToursShown);
                Assert.True(Admin.ShowedTooltipThisSession);

                HomeSteps.Relaunch();
                Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity?.GetType().Name == "MainActivity" && HomeSteps.Screen() == "HomeFragment"));
                Thread.Sleep(3000);
                Assert.Null(Dialog("TooltipFragment"));
                Assert.Equal(1, ToursShown);
            }
            finally
            {
                HomeSteps.StartHome();
                AccountSteps.SignOut();
            }
        }
    
        /// <summary>
        /// The tooltip tour from the loyalty tab, and the tour's limits: on a device that showed the tour on three
        /// sessions, the sign-out's new session shows none. Home runs its popups once, when its
        /// content loads; with the device's count back at two afterwards, the loyalty tab, opened
        /// next, shows its own tour; "Пропустить" closes it, and the tab opened again shows none.
        /// </summary>
        [Fact]
        public void LoyaltyTabTour_ShowsInASessionWithoutHomesTour_SkipClosesIt()
        {
            AccountSteps.SignIn();
            try
            {
                ToursShown = 3;
                SignOutKeepingTheTour();
                Assert.True(TestApp.WaitFor(() => HomeSteps.Screen() == "HomeFragment"));
                Thread.Sleep(3000);
                Assert.False(Admin.ShowedTooltipThisSession);
                Assert.Null(Dialog("TooltipFragment"));

                AccountSteps.SignIn();
                Assert.Null(Dialog("TooltipFragment"));
                ToursShown = 2;
                TestApp.OpenTab(Resource.Id.cashback_graph);
                Assert.True(TestApp.WaitFor(() => Dialog("TooltipFragment") != null));
                var tour = Dialog("TooltipFragment");
                Assert.True(TestApp.WaitFor(() => TourStep(tour) == ("Карта лояльности", "1 из 6")));
                tour.RequireView().FindViewById<Button>(Resource.Id.nextButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => TourStep(tour) == ("Кешбэк", "2 из 6")));
                tour.RequireView().FindViewById<Button>(Resource.Id.skipButton).PerformClick();
                Assert.True(TestApp.WaitFor(() => Dialog("TooltipFragment") == null));
                Assert.Equal(3, ToursShown);

                TestApp.OpenTab(Resource.Id.navigation_home);
                TestApp.OpenTab(Resource.Id.cashback_graph);
                Thread.Sleep(1000);
                Assert.Null(Dialog("TooltipFragment"));
            }
            finally
            {
                HomeSteps.StartHome();
                AccountSteps.SignOut();
            }
        }
    }
}
