using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android;
using Lanmerio.Common.AdminTool;
using Lanmerio.Tests.Account;
using Xunit;
using Prefs = Xamarin.Essentials.Preferences;

namespace Lanmerio.Tests.Home
{
    /// <summary>
    /// Steps the tests of the tooltip tour, the game and the cart's highlight share.
    /// </summary>
    internal static class HomePopupSteps
    {
        /// <summary>
        /// How many sessions the device showed the tour on, as AdminContext stores it.
        /// </summary>
        public static int ToursShown
        {
            get => Prefs.Get("NumberOfTooltipPopups", 0, AdminContext.ADMIN_CONTEXT_PREFERENCES);
            set => Prefs.Set("NumberOfTooltipPopups", value, AdminContext.ADMIN_CONTEXT_PREFERENCES);
        }

        public static IAdminContext Admin => DryIoc.Resolver.Resolve<IAdminContext>(TestApp.Container);

        /// <summary>
        /// A dialog of that type shown with its view (a screen's popups are its children).
        /// </summary>
        public static DialogFragment Dialog(string name)
        {
            IEnumerable<Fragment> All(FragmentManager manager) => manager.Fragments.SelectMany(f => new[] { f }.Concat(f.IsAdded ? All(f.ChildFragmentManager) : Enumerable.Empty<Fragment>()));
            return AndroidHost.Activities.OfType<FragmentActivity>().SelectMany(a => All(a.SupportFragmentManager))
                .OfType<DialogFragment>().FirstOrDefault(f => f.GetType().Name == name && f.View != null);
        }

        /// <summary>
        /// "Выйти из аккаунта" on the personal data screen: the app exits to restart, and is launched
        /// again as a guest; its tour, when due, is left open. The config is let go stale first, so
        /// the restart's own start is still loading it when the process exits (a stand-in process
        /// goes on running the killed start's work: with a fresh config it would open a home whose
        /// popups use up the session's tour).
        /// </summary>
        public static void SignOutKeepingTheTour()
        {
            AccountSteps.CloseDialogs();
            TestApp.WaitOutConfigCache();
            AccountSteps.OpenUserData().RequireView().FindViewById<Button>(Resource.Id.logoutButton).PerformClick();
            Assert.True(TestApp.WaitFor(() => !AccountSteps.User.Authorized));
            AndroidHost.Launch();
            Assert.True(TestApp.WaitFor(() => AndroidHost.CurrentActivity?.GetType().Name == "MainActivity" && TestApp.CurrentScreen() != null));
        }

        /// <summary>
        /// The tour's title and step ("1 из 7") as it shows them.
        /// </summary>
        public static (string Title, string Step) TourStep(DialogFragment tour) =>
            (tour.RequireView().FindViewById<TextView>(Resource.Id.header).Text, tour.RequireView().FindViewById<TextView>(Resource.Id.progress).Text);

        /// <summary>
        /// Goes through the tour with its next button, checking each step's title; the last step's
        /// "Понятно" closes it.
        /// </summary>
        public static void WalkTheTour(params string[] titles)
        {
            Assert.True(TestApp.WaitFor(() => Dialog("TooltipFragment") != null));
            var tour = Dialog("TooltipFragment");
            for (var i = 0; i < titles.Length; i++)
            {
                var step = (titles[i], $"{i + 1} из {titles.Length}");
                Assert.True(TestApp.WaitFor(() => TourStep(tour) == step), $"{TourStep(tour)} instead of {step}");
                var next = tour.RequireView().FindViewById<Button>(Resource.Id.nextButton);
                Assert.Equal(i + 1 < titles.Length ? "Далее" : "Понятно", next.Text);
                next.PerformClick();
            }
            Assert.True(TestApp.WaitFor(() => Dialog("TooltipFragment") == null && AndroidHost.Dialogs.Count == 0));
        }
    }
}
