/*
 * Shows a fixed list of products as a two-column grid of tiles that carry only the product name.
 * The toolbar title and the total count follow the view model through bindings. A tapped tile goes
 * to the view model, whose navigation command pushes the product's details.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Products.ViewModels;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// A fixed list of products ("show all" of a recommendation block, the replacements of an
    /// unavailable product): its title, the count, and the products; a tapped product opens its
    /// details over this screen.
    /// </summary>
    internal class StaticProductListFragment : BaseToolbarFragment<StaticProductListViewModel>
    {
        /// <summary>
        /// The navigation parameter is passed to the factory directly, without the data broker the
        /// other catalog screens use.
        /// </summary>
        public StaticProductListFragment(Func<StaticProductListViewModel.Parameter, StaticProductListViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<StaticProductListViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_static_product_list;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var productsView = view.RequireView<RecyclerView>(Resource.Id.productsRecyclerView);
            var totalCountTextView = view.RequireView<TextView>(Resource.Id.totalCountTextView);

            // Two columns, so tiles fill the grid in pairs, row by row.
            productsView.SetLayoutManager(new GridLayoutManager(Context, 2));
            // The adapter reads ViewModel.Products directly, writes only the name into each cell,
            // and hands a tapped item to NavigateToDetails.
            productsView.SetAdapter(new ObservableRecyclerAdapter<ProductItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_catalog_product,
                DataSource = ViewModel.Products,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                    holder.FindCachedView<TextView>(Resource.Id.title)!.Text = item.Name,
                ClickCallback = (holder, item, position) => ViewModel.NavigateToDetails(item)
            });

            // ToolbarTitleLabel is asserted non-null; the title follows ViewModel.Title through
            // the binding rather than being set once through ToolbarTitle as on the other screens.
            new EBinding
            {
                () => ToolbarTitleLabel!.Text == ViewModel.Title,
                () => totalCountTextView.Text == ViewModel.TotalCount,
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Passed as a method group, so each parameter the command emits goes straight to
            // NavigateTo, unlike the other screens' calls that pass a second argument.
            ViewModel.NavigateToProductCommand.SafeSubscribe(
                NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>, ViewLifecycleOwner);
        }
    }
}
