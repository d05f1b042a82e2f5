/*
 * The tab map turns a selected menu id into a container factory; ShowTab then hides the other
 * shown containers and adds or shows the one tagged with the id's text, all in one transaction.
 * GetContainer finds the container now shown. OnBackPressed uses it to pick the tab's back stack,
 * and screens call it to tell whether they are on top. The first tab is picked in OnViewCreated,
 * so the host view must exist before any tab is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Lanmerio.Android.Ecom.Cart;
using Lanmerio.Android.Home;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Android.Profile;
using Lanmerio.Android.Authorization;
using Lanmerio.Android.Catalog;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.PersonalCabinet;
using DryIoc;
using Google.Android.Material.BottomNavigation;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Hosts a container per tab of the bottom navigation; the visible one is the current tab. A
    /// tab's container is made the first time the tab is selected and keeps its back stack while
    /// other tabs are shown. The loyalty card needs an account: a guest who taps it gets the
    /// sign-in sheet instead, as a deeplink to it does. Back closes the screen laid over the whole shell, else the current
    /// tab's last screen, else the app.
    /// </summary>
    public class BottomNavigationHostFragment : Fragment
    {
        /// <summary>
        /// Keys are the bottom navigation menu item ids. Each value builds a fresh container that
        /// records its root screen's class, so each call gives a new container.
        /// </summary>
        private static readonly Dictionary<int, Func<ContainerFragment>> Tabs = new Dictionary<int, Func<ContainerFragment>>
        {
            { Resource.Id.navigation_home, ContainerFragment.Create<HomeFragment> },
            { Resource.Id.catalog_graph, ContainerFragment.Create<CatalogFragment> },
            { Resource.Id.cart_graph, ContainerFragment.Create<CartFragment> },
            { Resource.Id.cashback_graph, ContainerFragment.Create<LoyaltyTabFragment> },
            { Resource.Id.profile_graph, ContainerFragment.Create<ProfileFragment> },
        };

        /// <summary>
        /// Null until some tab has been shown; hidden containers of other tabs are skipped.
        /// </summary>
        public ContainerFragment? GetContainer() =>
            ChildFragmentManager.Fragments.OfType<ContainerFragment>().FirstOrDefault(f => !f.IsHidden);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) =>
            inflater.Inflate(Resource.Layout.fragment_bottom_navigation_host, container, false);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var bottomNavigation = view.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);
            // Handled carries ShowTab's result. False, for an unknown id or a guest tapping the
            // card, leaves the previous item selected.
            bottomNavigation.NavigationItemSelected += (_, e) => e.Handled = ShowTab(e.ItemId);
            // Because it is bound to ViewLifecycleOwner, the callback goes away with this view,
            // and the next view adds a new one.
            RequireActivity().OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, OnBackPressed);

            // With no shown container, setting the item raises NavigationItemSelected, which shows
            // the home tab. After a restore, the restored container is found and kept.
            if (GetContainer() == null)
            {
                bottomNavigation.SelectedItemId = Resource.Id.navigation_home;
            }
        }

        private bool ShowTab(int tabId)
        {
            if (!Tabs.TryGetValue(tabId, out var newContainer))
            {
                return false;
            }

            if (tabId == Resource.Id.cashback_graph
                && !DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IUserContext>().Authorized)
            {
                var signIn = ChildFragmentManager.FragmentFactory.Instantiate<ToolbarContainerFragment>();
                signIn.Show(RequireActivity().SupportFragmentManager, nameof(ToolbarContainerFragment));
                return false;
            }

            // The tag ties a container to its tab, for the exclusion below and the lookup that
            // follows.
            var tag = tabId.ToString();
            var transaction = ChildFragmentManager.BeginTransaction();
            foreach (var other in ChildFragmentManager.Fragments.OfType<ContainerFragment>().Where(f => f.Tag != tag && !f.IsHidden))
            {
                transaction.Hide(other);
            }

            // Only the first selection of a tab builds its container; later ones show the existing
            // container with its screens.
            var container = ChildFragmentManager.FindFragmentByTag(tag);
            if (container == null)
            {
                transaction.Add(Resource.Id.host, newContainer(), tag);
            }
            else
            {
                transaction.Show(container);
            }

            transaction.Commit();
            return true;
        }

        private void OnBackPressed()
        {
            var activityManager = RequireActivity().SupportFragmentManager;
            var tabManager = GetContainer()?.ChildFragmentManager;
            // Screens over the whole shell are checked first, so back never pops a tab's screen
            // under an open overlay.
            if (activityManager.BackStackEntryCount > 0)
            {
                activityManager.PopBackStack();
            }
            else if (tabManager?.BackStackEntryCount > 0)
            {
                tabManager.PopBackStack();
            }
            else
            {
                RequireActivity().Finish();
            }
        }
    }
}
