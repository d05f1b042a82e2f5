/*
 * Handles deeplink navigation on Android for the shared base manager. ResolveDeeplink first stores
 * the caller's fragment in Fragment, then hands the deeplink to the base class. The Navigate
 * overrides called from there read that stored fragment. Each override first checks CanNavigate
 * and returns a Failure holding UnknownError when the fragment or its activity is not visible and
 * started. Tab targets are reached by selecting an item on the activity's bottom navigation view.
 * Other screens are added over the current fragment with hide-and-add transactions, shown as a
 * separate fragment, or swapped into the main container.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Authorization;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Ecom.PriceChecker;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.InfoPages;
using Lanmerio.Android.Profile;
using Lanmerio.Android.Profile.GiftCards;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.PersonalCabinet;
using Google.Android.Material.BottomNavigation;
using System.Reactive;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Android.Deeplinks
{
    public class DeeplinkManager : BaseDeeplinkManager, IDeeplinkManager
    {
        /// <summary>
        /// Holds the fragment passed to the most recent ResolveDeeplink call; every navigation
        /// below reads it, so it is null until that call has run.
        /// </summary>
        private Fragment Fragment { get; set; }

        public DeeplinkManager(
            ICategoryRepository categoryRepository,
            IUserContext userContext, 
            IInfoMessageService infoMessageService,
            IInfoPagesRepository infoPagesRepository,
            IDataBroker dataBroker) : base(categoryRepository, userContext, infoMessageService, infoPagesRepository, dataBroker)
        {
        }

        public async Task ResolveDeeplink(Fragment parentFragment, Deeplink deeplink)
        {
            // Must be assigned before base resolution runs, because the navigation overrides it
            // reaches use this fragment as their anchor.
            Fragment = parentFragment;

            await base.ResolveDeeplink(deeplink);
        }

        protected override Task<Result<Unit, DomainError>> NavigateToAuthorization()
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            // Builds the container through the activity's fragment factory and shows it on the
            // activity-level manager, tagged with the type name, instead of adding it beside the
            // current fragment.
            var fragmentFactory = Fragment.RequireActivity().SupportFragmentManager.FragmentFactory;
            var containerFragment = fragmentFactory.Instantiate<ToolbarContainerFragment>();
            containerFragment.Show(Fragment.RequireActivity().SupportFragmentManager, nameof(ToolbarContainerFragment));

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToCart()
        {
            return Task.FromResult(NavigateToTab(Resource.Id.cart_graph));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToCashback()
        {
            return Task.FromResult(NavigateToTab(Resource.Id.cashback_graph));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToCatalog()
        {
            return Task.FromResult(NavigateToTab(Resource.Id.catalog_graph));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToCategory(CategoryViewModel.Parameter parameter)
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            // Hides the current fragment and adds the category screen on the same parent manager;
            // AddToBackStack(null) lets Back pop the transaction, removing the new screen and
            // showing the hidden one again.
            Fragment?
                .ParentFragmentManager
                .BeginTransaction()
                .Hide(Fragment)
                .Add<CategoryFragment>(Fragment, parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToProductDetails(
            ProductDetailsViewModel.Parameter parameter)
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            Fragment?
                .ParentFragmentManager
                .BeginTransaction()
                .Hide(Fragment)
                .Add<ProductDetailsFragment>(
                    Fragment, 
                    parameter.ToNavBundle(), 
                    targetHolderId: Resource.Id.fullTabFrameLayout)
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToProducts(BrokerToken parameter)
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            Fragment?
                .ParentFragmentManager
                .BeginTransaction()
                .Hide(Fragment)
                .Add<CatalogProductsFragment>(Fragment, parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToFAQ(FAQViewModel.Parameter parameter)
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            Fragment?
                .ParentFragmentManager
                .BeginTransaction()
                .Hide(Fragment)
                .Add<FAQFragment>(Fragment, parameter.ToNavBundle())
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToInfoPages(InfoPageIntermediateViewModel.Parameter parameter)
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            // The stored fragment is copied to a local, so the hide and the add both use the same
            // instance.
            var fragment = Fragment;
            var nextFragmentBundle = parameter.ToNavBundle();

            fragment
                ?.ParentFragmentManager
                .BeginTransaction()
                .Hide(fragment)
                .Add<InfoPageIntermediateFragment>(fragment, nextFragmentBundle)
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToProfile()
        {
            return Task.FromResult(NavigateToTab(Resource.Id.profile_graph));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToPriceChecker()
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            // Replaces the main container's content on the activity's manager rather than hiding
            // and adding on the parent manager, so the price checker takes over the activity's
            // main container; the back stack entry lets Back restore what was there.
            Fragment.Activity.SupportFragmentManager
                .Replace<PriceCheckerFragment>(Resource.Id.mainContainer)
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToUserSubscriptions()
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            // These screens get no bundle, since their navigation takes no parameter.
            Fragment?
                .ParentFragmentManager
                .BeginTransaction()
                .Hide(Fragment)
                .Add<SubscriptionsFragment>(Fragment)
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToStreams()
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            Fragment?
                .ParentFragmentManager
                .BeginTransaction()
                .Hide(Fragment)
                .Add<StreamListFragment>(Fragment)
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        protected override Task<Result<Unit, DomainError>> NavigateToGiftCards()
        {
            if (!CanNavigate())
            {
                return Task.FromResult(Result.Failure<Unit, DomainError>(new UnknownError()));
            }

            Fragment?
                .ParentFragmentManager
                .BeginTransaction()
                .Hide(Fragment)
                .Add<GiftCardsFragment>(Fragment)
                .AddToBackStack(null)
                .Commit();

            return Task.FromResult(Result.Success<Unit, DomainError>(Unit.Default));
        }

        /// <summary>
        /// Navigation is allowed only when the fragment is visible and added, and both it and its
        /// activity are at least Started. Any exception, such as a NullReferenceException from a
        /// null Fragment or Activity, makes it return false, so callers get a failure result rather
        /// than a crash.
        /// </summary>
        private bool CanNavigate()
        {
            try
            {
                return Fragment.IsVisible
                       && Fragment.IsAdded
                       && Fragment.Activity!.Lifecycle.CurrentState.IsAtLeast(Lifecycle.State.Started)
                       && Fragment.Lifecycle.CurrentState.IsAtLeast(Lifecycle.State.Started);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Switches tabs by setting the selected item of the activity's bottom navigation. For
        /// example, cart_graph selects the item with that id.
        /// </summary>
        private Result<Unit, DomainError> NavigateToTab(int resourceId)
        {
            if (!CanNavigate())
            {
                return Result.Failure<Unit, DomainError>(new UnknownError());
            }

            var tabLayout = Fragment.Activity?.FindViewById<BottomNavigationView>(Resource.Id.bottomNavigation);

            // A missing bottomNavigation view, for example in an activity without one, gives a
            // failure and no tab is changed.
            if (tabLayout is null)
            {
                return Result.Failure<Unit, DomainError>(new UnknownError()); 
            }

            tabLayout.SelectedItemId = resourceId;
            tabLayout.SelectedItemId = resourceId;

            return Result.Success<Unit, DomainError>(Unit.Default);
        }
    }
}
