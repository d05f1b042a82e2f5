/*
 * Shows the results of the current search: the query, a horizontal strip of autofill hints, the
 * product count, and buttons for filters and sort. One visibility switch picks the content,
 * loading or not-found view from ViewModel.SearchState. Bindings keep the texts, button states and
 * product list in step with the view model. Clicks only trigger view-model commands; the fragment
 * subscribes to the navigation commands and pushes the details, reviews, search form or filters
 * screen, or pops itself on a full close.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Ecom.Reviews.ViewModels;
using Lanmerio.Common.Ecom.Search;
using Lanmerio.Common.Ecom.Search.Models;
using EBind;

namespace Lanmerio.Android.Catalog.Search
{
    /// <summary>
    /// The products found for the current search query, with the query's autofill hints, the count,
    /// the filter and sort buttons, and an empty state that offers to change the query. Cancel
    /// resets the search and closes the screen.
    /// </summary>
    internal class SearchProductsResultFragment : BaseFragment<SearchProductsResultViewModel>
    {
        /// <summary>
        /// Built from the factory alone, without a navigation parameter.
        /// </summary>
        public SearchProductsResultFragment(Func<SearchProductsResultViewModel> newViewModel) : base(f => newViewModel())
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_search_products_result;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var searchQueryView = view.RequireView<TextView>(Resource.Id.searchQueryTextView);
            var cancelButton = view.RequireView<Button>(Resource.Id.cancelButton);
            var productCountView = view.RequireView<TextView>(Resource.Id.productCountTextView);
            var filtersButton = view.RequireView(Resource.Id.filtersButton);
            var sortButton = view.RequireView(Resource.Id.sortButton);
            var autofillsView = view.RequireView<RecyclerView>(Resource.Id.autofillsRecyclerView);
            var contentView = view.RequireView(Resource.Id.contentView);
            var productsView = view.RequireView<RecyclerView>(Resource.Id.productsRecyclerView);
            var loadingView = view.RequireView(Resource.Id.loadingView);
            var emptyView = view.RequireView(Resource.Id.emptyView);
            var emptyTitle = view.RequireView<TextView>(Resource.Id.emptyTitleTextView);
            var emptySubtitle = view.RequireView<TextView>(Resource.Id.emptySubtitleTextView);
            var changeQueryButton = view.RequireView<Button>(Resource.Id.changeQueryButton);

            searchQueryView.Hint = ViewModel.SearchPlaceholder;
            cancelButton.Text = ViewModel.CancelButton;
            emptyTitle.Text = ViewModel.EmptySearchTitle;
            emptySubtitle.Text = ViewModel.EmptySearchSubtitle;
            changeQueryButton.Text = ViewModel.EmptySearchButton;

            // Autofill hints scroll sideways in a single row; a tapped hint triggers
            // SelectAutofillItemCommand with that item.
            autofillsView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            autofillsView.SetAdapter(new ObservableRecyclerAdapter<SearchAutofillItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_search_autofill,
                DataSource = ViewModel.Autofills,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                    holder.RequireCachedView<TextView>(Resource.Id.title).Text = item.Text,
                ClickCallback = (holder, item, position) => ViewModel.SelectAutofillItemCommand.Trigger(item)
            });

            // The adapter starts with an empty list, which ShowProducts replaces from
            // SearchProductResults once the bindings run. ShowQtyDialogCommand is passed along
            // with the details callback.
            var productsAdapter = new ProductItemsAdapter(new List<ProductItemViewModel>(), this,
                ViewModel.NavigateToProductDetails, ViewModel.ShowQtyDialogCommand);
            productsView.SetLayoutManager(new LinearLayoutManager(Context));
            productsView.SetAdapter(productsAdapter);

            // Maps each search state to the one view shown for it. The initial state is given
            // here, and SwitchState is driven by the binding below as SearchState changes.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<SearchVisualState>(ViewModel.SearchState)
            {
                { SearchVisualState.Content, contentView },
                { SearchVisualState.InProgress, loadingView },
                { SearchVisualState.NotFound, emptyView }
            };

            // Tapping the query triggers OpenSearchFormCommand with the current SearchQuery, and
            // the subscription below turns each emission into navigation. Cancel only triggers
            // CloseCommand, and the screen leaves when FullCloseCommand emits.
            new EBinding
            {
                EqualityFlag.SINGLE_DIRECTION,
                () => searchQueryView.Text == ViewModel.SearchQuery,
                () => productCountView.Text == ViewModel.ProductCountText,
                () => filtersButton.SetVisibility(ViewModel.FiltersAvailable),
                () => filtersButton.Selected == ViewModel.FiltersSelected,
                () => autofillsView.SetVisibility(ViewModel.AutofillsAvailable),
                () => ShowProducts(productsAdapter, ViewModel.SearchProductResults),
                () => visibilitySwitch.SwitchState(ViewModel.SearchState),
                { searchQueryView, nameof(View.Click), () => ViewModel.OpenSearchFormCommand.Trigger(ViewModel.SearchQuery) },
                { cancelButton, nameof(View.Click), () => ViewModel.CloseCommand.Trigger() },
                { filtersButton, nameof(View.Click), () => ViewModel.OpenSearchFiltersCommand.Trigger() },
                { sortButton, nameof(View.Click), () => ViewModel.OpenSearchSortsCommand.Trigger() },
                { changeQueryButton, nameof(View.Click), () => ViewModel.OpenSearchFormWithClearCommand.Trigger() }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Each parameter emitted by the details or reviews command pushes that screen.
            ViewModel.NavigateToDetailsCommand.SafeSubscribe(
                p => NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>(p, true), ViewLifecycleOwner);
            ViewModel.OpenReviewsCommand.SafeSubscribe(
                p => NavigateTo<ProductReviewsFragment, ProductReviewsViewModel.Parameter>(p, true), ViewLifecycleOwner);
            ViewModel.OpenSearchFormCommand.SafeSubscribe(
                p => NavigateTo<SearchProductsFormFragment, SearchProductsFormViewModel.Parameter>(p, true), ViewLifecycleOwner);
            // The filters screen takes no parameter, so the command's value is ignored.
            ViewModel.OpenSearchFiltersCommand.SafeSubscribe(_ => NavigateTo<SearchFiltersFragment>(true), ViewLifecycleOwner);
            // The search was reset (here by Cancel, or elsewhere): the screen leaves with its
            // back-stack entry.
            ViewModel.FullCloseCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), ViewLifecycleOwner);
        }

        /// <summary>
        /// Each search gives a new list of tiles, which replaces the shown one.
        /// </summary>
        private static void ShowProducts(ProductItemsAdapter adapter, IReadOnlyList<ProductItemViewModel> products) =>
            adapter.DataSource = new List<ProductItemViewModel>(products);
    }
}
