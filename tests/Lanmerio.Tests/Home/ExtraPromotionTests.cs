using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android;
using Lanmerio.Backend;
using Xunit;

namespace Lanmerio.Tests.Home
{
    public class ExtraPromotionTests
    {
        private static Fragment Popup() => HomeSteps.Find("ExtraPromotionFragment");

        /// <summary>
        /// The app started anew (its task cleared), so home shows its start popups again; other popups
        /// queued before the one awaited are closed with back.
        /// </summary>
        private static bool RestartAndWaitForPopup()
        {
            HomeSteps.Relaunch();
            return TestApp.WaitFor(() =>
            {
                if (Popup() != null)
                    return true;
                if (AndroidHost.Dialogs.Count > 0)
                    AndroidHost.PressBack();
                return false;
            });
        }

        [Fact]
        public void TheRegionsExtraPromotion_PopsUpOnce_AndItsTapClosesIt()
        {
            HomeSteps.StartHome();
            var added = new ExtraPromotionSeed
            {
                Id = 290, Name = "Сырная неделя", Picture = "https://cdn.shop.example/promo/290.png",
                Url = "https://shop.example/cheese-week", RegionIds = new List<int> { 1 },
            };
            lock (TestApp.Server.State.ExtraPromotions)
                TestApp.Server.State.ExtraPromotions.Add(added);
            try
            {
                Assert.True(RestartAndWaitForPopup());
                // Only the guest region's popup came: the seeded one of the other region never shows.
                Assert.True(TestApp.Server.Requests.Any(r => r.Request.Contains("/promotions/extra?region_fias_id=0c5b2444")));
                Popup().RequireView().FindViewById<ImageView>(Resource.Id.imageView_banner).PerformClick();
                Assert.True(TestApp.WaitFor(() => Popup() == null));

                // Shown once: the next start does not show it again.
                Assert.False(RestartAndWaitForPopup());
            }
            finally
            {
                lock (TestApp.Server.State.ExtraPromotions)
                    TestApp.Server.State.ExtraPromotions.Remove(added);
                HomeSteps.StartHome();
            }
        }
    }
}
