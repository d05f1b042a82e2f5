using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android;

namespace Lanmerio.Tests.Catalog
{
    /// <summary>
    /// Steps the catalogue's tests share: the catalogue tab opened, a list's rows read and tapped.
    /// </summary>
    internal static class CatalogSteps
    {
        /// <summary>
        /// The app started, the catalogue tab opened at its top, its categories loaded.
        /// </summary>
        public static RecyclerView OpenCatalog()
        {
            TestApp.StartMain();
            TestApp.OpenTab(Resource.Id.catalog_graph);
            while (TestApp.CurrentScreen().GetType().Name != "CatalogFragment")
                AndroidHost.PressBack();
            var categories = List(Resource.Id.categoriesRecyclerView);
            Assert(TestApp.WaitFor(() => Loaded(categories)), "the categories did not load");
            // A category a test unfolded before is folded again.
            foreach (var expanded in categories.Holders.Where(h => h.ItemView.FindViewById(Resource.Id.expandIcon).Selected).ToList())
                expanded.ItemView.PerformClick();
            return categories;
        }

        /// <summary>
        /// The app started on the home tab, its search field tapped: the search results screen.
        /// </summary>
        public static void OpenSearch()
        {
            TestApp.StartMain();
            TestApp.OpenTab(Resource.Id.navigation_home);
            while (TestApp.CurrentScreen().GetType().Name != "HomeFragment")
                AndroidHost.PressBack();
            TestApp.CurrentScreen().RequireView().FindViewById<TextView>(Resource.Id.search_input).PerformClick();
            WaitForScreen("SearchProductsResultFragment");
        }

        /// <summary>
        /// On the search results: the query tapped, the new one typed into the search form and sent
        /// with the keyboard's search key.
        /// </summary>
        public static void Search(string query)
        {
            AfterLastTap();
            TestApp.CurrentScreen().RequireView().FindViewById<TextView>(Resource.Id.searchQueryTextView).PerformClick();
            WaitForScreen("SearchProductsFormFragment");
            var input = TestApp.CurrentScreen().RequireView().FindViewById<EditText>(Resource.Id.searchInput);
            input.Text = query;
            input.OnEditorAction(ImeAction.Search);
            WaitForScreen("SearchProductsResultFragment");
        }

        /// <summary>
        /// The search closed with its cancel button, back on the home screen it was opened from.
        /// </summary>
        public static void CloseSearch()
        {
            // The results' cancel button forgets the query and its filters.
            var results = FindFragment("SearchProductsResultFragment");
            if (results?.View != null)
            {
                AfterLastTap();
                results.RequireView().FindViewById(Resource.Id.cancelButton).PerformClick();
            }
            LeaveToHome();
        }

        /// <summary>
        /// Back presses until the tab shows its first screen (a popup that came up meanwhile is closed
        /// first), then the home tab, where the app starts.
        /// </summary>
        public static void LeaveToHome()
        {
            for (var i = 0; i < 10 && AndroidHost.CurrentActivity?.GetType().Name != "MainActivity"; i++)
                AndroidHost.PressBack();
            for (var i = 0; i < 10 && (AndroidHost.Dialogs.Count > 0 || ((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager
                     .Fragments.OfType<BottomNavigationHostFragment>().First().GetContainer().ChildFragmentManager.BackStackEntryCount > 0); i++)
                AndroidHost.PressBack();
            TestApp.OpenTab(Resource.Id.navigation_home);
        }

        /// <summary>
        /// The catalogue opened, a category unfolded and its subcategory's products listed.
        /// </summary>
        public static RecyclerView OpenProducts(string category, string subcategory)
        {
            var categories = OpenCatalog();
            if (!Texts(categories, Resource.Id.title).Contains(subcategory))
                Tap(categories, Resource.Id.title, category);
            Tap(categories, Resource.Id.title, subcategory);
            WaitForScreen("ProductsFragment");
            var products = List(Resource.Id.productsRecyclerView);
            Assert(TestApp.WaitFor(() => Loaded(products)), "the products did not load");
            return products;
        }

        /// <summary>
        /// A fragment of the named type anywhere in the current activity (a dialog's, say).
        /// </summary>
        public static Fragment FindFragment(string name)
        {
            Fragment Find(FragmentManager manager) =>
                manager.Fragments.FirstOrDefault(f => f.GetType().Name == name)
                ?? manager.Fragments.Where(f => f.IsAdded).Select(f => Find(f.ChildFragmentManager)).FirstOrDefault(f => f != null);
            return Find(((FragmentActivity)AndroidHost.CurrentActivity).SupportFragmentManager);
        }

        /// <summary>
        /// The list shows rows, one for each of its adapter's items.
        /// </summary>
        public static bool Loaded(RecyclerView list) => list.Holders.Count > 0 && list.Holders.Count == list.GetAdapter().ItemCount;

        public static RecyclerView List(int id) => TestApp.CurrentScreen().RequireView().FindViewById<RecyclerView>(id);

        /// <summary>
        /// The text each row of the list shows in its view with this id.
        /// </summary>
        public static List<string> Texts(RecyclerView list, int textId) =>
            list.Holders.Select(h => h.ItemView.FindViewById<TextView>(textId)?.Text).ToList();

        /// <summary>
        /// A tap on the row whose view with this id shows the text.
        /// </summary>
        public static void Tap(RecyclerView list, int textId, string text)
        {
            var holder = list.Holders.FirstOrDefault(h => h.ItemView.FindViewById<TextView>(textId)?.Text == text)
                         ?? throw new InvalidOperationException($"no row shows \"{text}\" but {string.Join(", ", Texts(list, textId))}");
            AfterLastTap();
            holder.ItemView.PerformClick();
        }

        /// <summary>
        /// The screens' commands drop a tap that comes within 300 ms of the last as a repeat.
        /// </summary>
        public static void AfterLastTap() => System.Threading.Thread.Sleep(350);

        /// <summary>
        /// Waits for the screen the tab shows to be of the named type.
        /// </summary>
        public static void WaitForScreen(string name) =>
            Assert(TestApp.WaitFor(() => TestApp.CurrentScreen().GetType().Name == name), $"{name} did not open ({TestApp.CurrentScreen().GetType().Name} shows)");

        private static void Assert(bool condition, string message)
        {
            if (!condition)
                throw new TimeoutException(message);
        }
    }
}
