/*
 * Shows the favourite products in a vertical list that reuses the catalog products layout and
 * adapter, with empty, error and retry views driven by the view model's state. Titles and texts
 * are copied from the view model once, and the state binding keeps the visible views in step
 * afterwards. A tapped product goes from the adapter to the view model, which fires a navigation
 * command that this screen turns into opening the product's details.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Extensions;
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
        /// <summary>
        /// The factory ignores the fragment the base passes in, so this view model is built without
        /// any navigation parameter.
        /// </summary>
        public FavoritesFragment(Func<FavoritesViewModel> newViewModel) : base(f => newViewModel())
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_catalog_products;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var productsView = view.RequireView<RecyclerView>(Resource.Id.productsRecyclerView);
            // ListStateViews gets the list and the starting state. The binding below calls Show
            // again each time the state changes.
            var states = new ListStateViews(view, productsView, ViewModel.State);

            ToolbarTitle = ViewModel.Title;
            states.EmptyText.Text = ViewModel.EmptyText;
            // The ! asserts that the shared layout always has an error message view. If it didn't,
            // this line would throw.
            states.ErrorMessage!.Text = ViewModel.ErrorText;

            productsView.SetLayoutManager(new LinearLayoutManager(Context));
            productsView.SetAdapter(new ProductItemsAdapter(ViewModel.Products, this, ViewModel.NavigateToDetails));

            new EBinding
            {
                { () => states.Show(ViewModel.State) },
                { states.RetryButton, nameof(View.Click), ViewModel.Retry }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The subscription is tied to the view's lifecycle owner, so it ends with this view
            // and is made again when the view is recreated.
            ViewModel.NavigateToProductCommand.SafeSubscribe(
                p => NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>(p, true), ViewLifecycleOwner);
        }
    }
}
