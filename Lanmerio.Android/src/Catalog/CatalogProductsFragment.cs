/*
 * Product list screen with a back button; its view model is built from the data broker token in
 * the navigation arguments, which must be present. It lists product names in a recycler, sends
 * taps to the view model, and switches between list, loading, empty and error views as the view
 * model's state changes. The retry button calls the view model's retry, and its navigate command
 * opens the product details screen with the parameter it carries.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The product list opened from a deeplink; its nav parameter is the data broker token the
    /// view model redeems. A tapped product opens its details over this screen.
    /// </summary>
    internal class CatalogProductsFragment : BaseToolbarFragment<CatalogProductsViewModel>
    {
        public CatalogProductsFragment(Func<BrokerToken, CatalogProductsViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<BrokerToken>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_catalog_products;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var productsView = view.FindViewById<RecyclerView>(Resource.Id.productsRecyclerView);
            var loadingView = view.FindViewById(Resource.Id.loadingView);
            var emptyView = view.FindViewById<TextView>(Resource.Id.emptyText);
            var errorView = view.FindViewById(Resource.Id.errorView);
            var errorMessage = view.FindViewById<TextView>(Resource.Id.error_message);
            var retryButton = view.FindViewById<Button>(Resource.Id.retry_button);

            ToolbarTitle = ViewModel.Title;
            // The empty text is set once; only the error message follows the view model.
            emptyView.Text = ViewModel.EmptyText;

            // Rows show only the name; a tap reports the item, so the view model decides where to
            // go.
            productsView.SetAdapter(new ObservableRecyclerAdapter<ProductItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_catalog_product,
                DataSource = ViewModel.Products,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                    holder.FindCachedView<TextView>(Resource.Id.title).Text = item.Name,
                ClickCallback = (holder, item, position) => ViewModel.NavigateToDetails(item)
            });

            // Each state maps to one view. The switch is created with the current state and then
            // moved by the SwitchState binding below whenever State changes.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, productsView },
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

            // The method group is passed, so each command value becomes the details screen's
            // navigation parameter.
            ViewModel.NavigateToProductCommand.SafeSubscribe(
                NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>, ViewLifecycleOwner);
        }
    }
}
