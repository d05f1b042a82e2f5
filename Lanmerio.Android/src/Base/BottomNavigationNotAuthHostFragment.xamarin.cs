/*
 * Hosts the bottom navigation shown to signed-out users. It puts the catalog container into a
 * child slot and treats any tab tap as a request to sign in. A tap first resets the search state
 * through the view model without waiting for it. It then either closes the signed-out activity
 * with a result or opens the auth container as a dialog. The handler lives only as long as the
 * fragment's view.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Authorization;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Base;
using Google.Android.Material.BottomNavigation;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lanmerio.Android.Base
{
    [Register("lanmerio.Android.Base.BottomNavigationNotAuthHostFragment")]
    internal class BottomNavigationNotAuthHostFragment : BaseFragment<BottomNavigationNotAuthViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_bottom_navigation_not_auth_host;

        /// <summary>
        /// The tag used to add the catalog container and to find it again in GetContainer.
        /// </summary>
        private const string CATALOG_CONTAINER_TAG = "CATALOG_CONTAINER_TAG";
        private const string AUTH_CONTAINER_TAG = "AUTH_CONTAINER_TAG";
        
        private readonly UnauthorizedCatalogContainerFragment _catalogContainerFragment;

        private BottomNavigationView _bottomNavigation;

        public BottomNavigationNotAuthHostFragment(Func<Fragment, BottomNavigationNotAuthViewModel> newViewModel,
            UnauthorizedCatalogContainerFragment catalogContainerFragment) : base(
            newViewModel)
        {
            _catalogContainerFragment = catalogContainerFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            // On restore the child fragment manager recreates the container itself, so adding it
            // again would create a duplicate.
            if (savedInstanceState is null)
            {
                ChildFragmentManager.BeginTransaction()
                    .Add(Resource.Id.not_auth_catalog_container, _catalogContainerFragment, CATALOG_CONTAINER_TAG)
                    .Commit();
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _bottomNavigation = view.FindViewById<BottomNavigationView>(Resource.Id.not_auth_bottom_navigation);
            // The item is selected before the handler below is attached, so this initial selection
            // does not start the login flow.
            _bottomNavigation.SelectedItemId = Resource.Id.not_auth_catalog_item;

            _bottomNavigation.NavigationItemSelected += new EBind.DisposableDelegate<EventHandler<BottomNavigationView.NavigationItemSelectedEventArgs>>(
                (s, e) =>
                {
                    ViewModel.DoResetSearchStateAsync().SafeFireAndForget();
                    NavigateToLogin();
                },
                h => _bottomNavigation.NavigationItemSelected -= h)
                .AutoDispose(ViewLifecycleOwner, Lifecycle.Event.OnDestroy);
        }
        
        /// <summary>
        /// Chooses between two exits: if the foreground activity is MainNotAuthActivity, it returns
        /// Ok with stateCode 1 to its caller and finishes; otherwise it shows
        /// ToolbarContainerFragment in this activity under AUTH_CONTAINER_TAG.
        /// </summary>
        private void NavigateToLogin()
        {
            if (Xamarin.Essentials.Platform.CurrentActivity is MainNotAuthActivity activity)
            {
                var intent = new Intent();
                intent.PutExtra("stateCode", 1);
                activity.SetResult(Result.Ok, intent);
                activity.Finish();
            }
            else
            {
                var fragmentManager = RequireActivity().SupportFragmentManager;
                var hostFragment = fragmentManager.FragmentFactory
                    .Instantiate<ToolbarContainerFragment>();

                hostFragment.Show(fragmentManager, AUTH_CONTAINER_TAG);
            }
        }

        /// <summary>
        /// Returns null when no fragment has the catalog tag or the one found is not a
        /// ContainerFragment.
        /// </summary>
        public ContainerFragment GetContainer()
        {
            return ChildFragmentManager.FindFragmentByTag(CATALOG_CONTAINER_TAG) as ContainerFragment;
        }
    }
}
