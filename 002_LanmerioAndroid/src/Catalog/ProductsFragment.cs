using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The products of a category, a brand, a promotion or with cashback, loaded page by page as
    /// the list is scrolled to its end. A tapped product opens its details over this screen.
    /// </summary>
    internal class ProductsFragment : BaseToolbarFragment<ProductsViewModel>
    {
        /// <summary>
        /// The next page is asked for when fewer tiles than this are left below the last visible one.
        /// </summary>
        private const int LoadMoreThreshold = 5;

        private readonly UICommand<ProductItemViewModel> _showQtyDialogCommand = new UICommand<ProductItemViewModel>();

        public ProductsFragment(Func<BrokerToken, ProductsViewModel> newViewModel, IDataBroker dataBroker)
            : base(f => newViewModel(dataBroker.Push(f.RequireNavParam<ProductsViewModel.Parameter>())))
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
            emptyView.Text = ViewModel.EmptyText;

            var layoutManager = new LinearLayoutManager(Context);
            productsView.SetLayoutManager(layoutManager);
            productsView.SetAdapter(new ProductItemsAdapter(ViewModel.Products, ChildFragmentManager,
                _showQtyDialogCommand, ViewModel.NavigateToDetails));
            productsView.AddOnScrollListener(new LoadMoreScrollListener(layoutManager, LoadMoreThreshold, ViewModel.LoadMore));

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

            ViewModel.NavigateToProductCommand.SafeSubscribe(
                p => NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>(p, true), ViewLifecycleOwner);
            _showQtyDialogCommand.SafeSubscribe(
                vm => ProductItemViewHolder.ShowQtyInputDialog(vm, LayoutInflater, Context), ViewLifecycleOwner);
        }
    }
}
