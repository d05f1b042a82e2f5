using Android.App;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;

namespace Lanmerio.Tests.Home
{
    /// <summary>
    /// Steps the home, link and promotion tests share.
    /// </summary>
    internal static class HomeSteps
    {
        /// <summary>
        /// MainActivity's home tab at its first screen, as a guest; on the first start home's first load ends
        /// in its popups (the tooltip tour comes with the popup promotions' request), which are closed with back.
        /// </summary>
        public static void StartHome()
        {
            bool PopupsLoaded() { lock (TestApp.Server.Requests) return TestApp.Server.Requests.Any(r => r.Request.Contains("/promotions/extra")); }
            var first = TestApp.Server == null || !PopupsLoaded();
            TestApp.StartMain();
            if (first && TestApp.WaitFor(PopupsLoaded))
                TestApp.WaitFor(() =>
                {
                    if (AndroidHost.Dialogs.Count > 0)
                        AndroidHost.PressBack();
                    return AndroidHost.Dialogs.Count == 0;
                });
            TestApp.OpenTab(Lanmerio.Android.Resource.Id.navigation_home);
            for (var i = 0; i < 5 && Screen() != "HomeFragment"; i++)
                AndroidHost.PressBack();
        }

        /// <summary>
        /// The name of the screen the user sees in MainActivity's current tab.
        /// </summary>
        public static string Screen() => TestApp.CurrentScreen()?.GetType().Name;

        public static bool WaitForScreen(string name) => TestApp.WaitFor(() => Screen() == name);

        /// <summary>
        /// The fragment of that type shown anywhere in the current activity (a screen's popups are its children).
        /// </summary>
        public static Fragment Find(string name)
        {
            IEnumerable<Fragment> All(FragmentManager manager) => manager.Fragments.SelectMany(f => new[] { f }.Concat(f.IsAdded ? All(f.ChildFragmentManager) : Enumerable.Empty<Fragment>()));
            return All(((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager).FirstOrDefault(f => f.GetType().Name == name);
        }

        /// <summary>
        /// The app opened with a link, as Android starts its launcher activity for a link its intent filters match.
        /// </summary>
        public static void OpenLink(string link) =>
            AndroidHost.StartActivity(new Intent(Application.Context, AndroidHost.LauncherActivity)
                .SetAction(Intent.ActionView).SetData(global::Android.Net.Uri.Parse(link)));

        /// <summary>
        /// The app started anew from the launcher, its task cleared (as after it was closed): a new MainActivity.
        /// </summary>
        public static void Relaunch() =>
            AndroidHost.StartActivity(new Intent(Application.Context, AndroidHost.LauncherActivity).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
    }
}
