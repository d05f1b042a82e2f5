using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Home;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The catalogue tab: the active store's top categories. A category with subcategories unfolds
    /// them below itself; any other opens its products over this screen.
    /// </summary>
    internal class CatalogFragment : BaseToolbarFragment<CatalogViewModel>
    {
        public CatalogFragment(Func<CatalogViewModel> newViewModel) : base(f => newViewModel())
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_catalog;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var categoriesView = view.FindViewById<RecyclerView>(Resource.Id.categoriesRecyclerView);
            var loadingView = view.FindViewById(Resource.Id.loadingView);
            var emptyView = view.FindViewById(Resource.Id.emptyText);
            var errorView = view.FindViewById(Resource.Id.errorView);
            var errorMessage = view.FindViewById<TextView>(Resource.Id.error_message);
            var retryButton = view.FindViewById<Button>(Resource.Id.retry_button);

            ToolbarTitle = ViewModel.Title;

            categoriesView.SetAdapter(new ObservableRecyclerAdapter<CategoryItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_catalog_category,
                DataSource = ViewModel.Categories,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                {
                    holder.FindCachedView<TextView>(Resource.Id.title).Text = item.Title;
                    // Subcategories are shown indented under their category, which unfolds them.
                    holder.FindCachedView(Resource.Id.subcategoryIndent)
                        .SetVisibility(item is SubCategoryItemViewModel);
                    holder.FindCachedView(Resource.Id.expandIcon)
                        .SetVisibility(!(item is SubCategoryItemViewModel) && item.Categories?.Count > 0);
                },
                ClickCallback = (holder, item, position) => ViewModel.SelectCategory(item)
            });

            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, categoriesView },
                { VisualState.InProgress, loadingView },
                { VisualState.Empty, emptyView },
                { VisualState.Error, errorView }
            };

            new EBinding
            {
                { () => errorMessage.Text == ViewModel.ErrorMessage },
                { () => visibilitySwitch.SwitchState(ViewModel.State) },
                { retryButton, nameof(retryButton.Click), ViewModel.Retry }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.OpenProductsCommand.SafeSubscribe(
                p => NavigateTo<ProductsFragment, ProductsViewModel.Parameter>(p, true), ViewLifecycleOwner);
        }
    }
}
