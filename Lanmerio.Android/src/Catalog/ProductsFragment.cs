/*
 * Shows a product list whose next page is requested by a scroll listener as the user nears its
 * end. ListStateViews handles the empty text, error message and retry button. The filters button
 * appears only when the view model has filters, and the banners strip is rebuilt from scratch each
 * time the banner list changes. The view model raises navigation commands for filters, a promotion
 * and a product, and each one pushes the matching fragment.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Promotions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels.Filters;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Promotions;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The products of a category, a brand, a promotion or with cashback, loaded page by page as
    /// the list is scrolled to its end. A tapped product opens its details over this screen; a
    /// category's list opens its filters and shows the banners placed on it.
    /// </summary>
    internal class ProductsFragment : BaseToolbarFragment<ProductsViewModel>
    {
        /// <summary>
        /// The next page is asked for when fewer tiles than this are left below the last visible one.
        /// </summary>
        private const int LoadMoreThreshold = 5;

        public ProductsFragment(Func<BrokerToken, ProductsViewModel> newViewModel, IDataBroker dataBroker)
            : base(f => newViewModel(dataBroker.Push(f.RequireNavParam<ProductsViewModel.Parameter>())))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_catalog_products;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var productsView = view.RequireView<RecyclerView>(Resource.Id.productsRecyclerView);
            var states = new ListStateViews(view, productsView, ViewModel.State);

            ToolbarTitle = ViewModel.Title;
            states.EmptyText.Text = ViewModel.EmptyText;

            var layoutManager = new LinearLayoutManager(Context);
            productsView.SetLayoutManager(layoutManager);
            // The adapter reads the view model's product collection and calls NavigateToDetails
            // for a tapped product.
            productsView.SetAdapter(new ProductItemsAdapter(ViewModel.Products, this, ViewModel.NavigateToDetails));
            // The listener shares the layout manager so it can see which tile is last visible. For
            // example, with 40 tiles loaded and index 35 the last visible one, 4 tiles remain
            // below, fewer than LoadMoreThreshold of 5, so LoadMore is asked for.
            productsView.AddOnScrollListener(new LoadMoreScrollListener(layoutManager, LoadMoreThreshold, ViewModel.LoadMore));

            new EBinding
            {
                { () => states.ErrorMessage.Text == ViewModel.ErrorMessage },
                { () => states.Show(ViewModel.State) },
                { states.RetryButton, nameof(View.Click), ViewModel.Retry }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            var filtersButton = view.RequireView(Resource.Id.filtersButton);
            // Visibility is set once from HasFilters when the view is created and is not bound, so
            // a later change of HasFilters does not show or hide the button.
            filtersButton.SetVisibility(ViewModel.HasFilters);
            new EBinding
            {
                { filtersButton, nameof(View.Click), () => ViewModel.RunTask(ViewModel.OpenFilters()) }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
            ViewModel.OpenFiltersCommand.SafeSubscribe(
                p => NavigateTo<ProductFiltersFragment, ProductFiltersViewModel.Parameter>(p, true), ViewLifecycleOwner);

            var bannersContainer = view.RequireView<FrameLayout>(Resource.Id.bannersContainer);
            // On each change of Banners the container is emptied. If any banners exist, a new
            // BannersInCategory is added and synced with the view's lifecycle; with none the
            // container stays empty. StartWithDefault gives the first pass at view creation.
            ViewModel.OnPropertyChanges(x => x.Banners)
                .StartWithDefault()
                .Subscribe(_ =>
                {
                    bannersContainer.RemoveAllViews();
                    if (ViewModel.Banners.Count == 0)
                        return;
                    var banners = new BannersInCategory(RequireContext(), ViewModel.OnBannerClicked);
                    bannersContainer.AddView(banners);
                    banners.SyncBanners(ViewModel.Banners, ViewLifecycleOwner);
                })
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
            ViewModel.OpenPromotionCommand.SafeSubscribe(
                p => NavigateTo<PromotionFragment, PromotionViewModel.Parameter>(p, true), ViewLifecycleOwner);

            ViewModel.NavigateToProductCommand.SafeSubscribe(
                p => NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>(p, true), ViewLifecycleOwner);
        }
    }
}
