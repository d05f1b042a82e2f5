/*
 * Catalogue screen with a toolbar; its view model needs no navigation parameter. It lists the view
 * model's categories in a vertical recycler, where each row shows the title, an optional
 * animation, an indent for subcategories and an expand arrow, and passes taps to the view model's
 * category selection. A list state helper shows the list, progress or error controls according to
 * the view model's state, and the open-products command navigates to the products screen.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Com.Airbnb.Lottie;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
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

            var categoriesView = view.RequireView<RecyclerView>(Resource.Id.categoriesRecyclerView);
            // Wraps the recycler and this layout's state views; its error text, its Show call and
            // its retry button are bound to the view model below.
            var states = new ListStateViews(view, categoriesView, ViewModel.State);

            ToolbarTitle = ViewModel.Title;

            categoriesView.SetLayoutManager(new LinearLayoutManager(Context));
            categoriesView.SetAdapter(new ObservableRecyclerAdapter<CategoryItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_catalog_category,
                DataSource = ViewModel.Categories,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                {
                    var title = holder.RequireCachedView<TextView>(Resource.Id.title);
                    title.Text = item.Title;
                    // The programme categories have an animated icon.
                    var icon = holder.RequireCachedView<LottieAnimationView>(Resource.Id.categoryIcon);
                    // A null resource means no animation: the icon is hidden and nothing plays.
                    // Otherwise the animation is set and restarted on every bind.
                    var animation = item.CategoryType.ToImageResource();
                    icon.SetVisibility(animation != null);
                    if (animation != null)
                    {
                        icon.SetAnimation(animation.Value);
                        icon.PlayAnimation();
                    }
                    // Subcategories are shown indented under their category, which unfolds them.
                    holder.FindCachedView(Resource.Id.subcategoryIndent)
                        .SetVisibility(item is SubCategoryItemViewModel);
                    var expandIcon = holder.RequireCachedView<ImageView>(Resource.Id.expandIcon);
                    // The arrow shows only on top-level categories with at least one child; a null
                    // Categories list makes the comparison false and hides it.
                    expandIcon.SetVisibility(!(item is SubCategoryItemViewModel) && item.Categories?.Count > 0);
                    new EBinding
                    {
                        // These bindings run one way only: the title and arrow selection states
                        // follow the view model. They go into the row disposable, so they end when
                        // the row is rebound.
                        EqualityFlag.SINGLE_DIRECTION,
                        // A category the highlight rules picked out stands out from the others.
                        () => title.Selected == item.IsHighlighted,
                        () => expandIcon.Selected == item.IsExpanded
                    }.AddTo(disposable);
                },
                ClickCallback = (holder, item, position) => ViewModel.SelectCategory(item)
            });

            // These bindings live as long as the view, while the row bindings above live only
            // until their row is rebound.
            new EBinding
            {
                { () => states.ErrorMessage.Text == ViewModel.ErrorMessage },
                { () => states.Show(ViewModel.State) },
                { states.RetryButton, nameof(View.Click), ViewModel.Retry }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.OpenProductsCommand.SafeSubscribe(
                p => NavigateTo<ProductsFragment, ProductsViewModel.Parameter>(p, true), ViewLifecycleOwner);
        }
    }
}
