using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Profile;
using EBind;

namespace Lanmerio.Android
{
    /// <summary>
    /// The user's favourite products, opened from home and from the profile. A product taken out of
    /// the favourites leaves the list; a tapped one opens its details over this screen.
    /// </summary>
    internal class FavoritesFragment : BaseToolbarFragment<FavoritesViewModel>
    {
        private readonly UICommand<ProductItemViewModel> _showQtyDialogCommand = new UICommand<ProductItemViewModel>();

        public FavoritesFragment(Func<FavoritesViewModel> newViewModel) : base(f => newViewModel())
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
            errorMessage.Text = ViewModel.ErrorText;

            productsView.SetLayoutManager(new LinearLayoutManager(Context));
            productsView.SetAdapter(new ProductItemsAdapter(ViewModel.Products, ChildFragmentManager,
                _showQtyDialogCommand, ViewModel.NavigateToDetails));

            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, productsView },
                { VisualState.InProgress, loadingView },
                { VisualState.Empty, emptyView },
                { VisualState.Error, errorView }
            };

            new EBinding
            {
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
