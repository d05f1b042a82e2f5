/*
 * Builds the recommendation blocks of a screen inside this layout. SetupWithScrollView inflates
 * the block list, gives it an adapter over the view model's Blocks and binds this view's
 * visibility to IsVisible. Each block row then builds its own horizontal product list, whose
 * tiles, ratings, chevron and taps all report to the same view model. Nothing shows until
 * SetupWithScrollView has run, and its visibility binding ends with the lifecycle owner passed to
 * it.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Recommendations.ViewModels;
using EBind;

namespace Lanmerio.Android.Recommendations
{
    /// <summary>
    /// The recommendation blocks of a screen, one under another: each block's title (a tap on its
    /// chevron shows the whole list) and its products as a row of product tiles. The blocks sit in
    /// the screen's scroll view and do not scroll vertically themselves.
    /// </summary>
    public class RecommendationsView : LinearLayout
    {
        public RecommendationsView(Context context) : base(context)
        {
        }

        public RecommendationsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the Android runtime binding to wrap a Java object that already exists.
        /// </summary>
        protected RecommendationsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void SetupWithScrollView(RecommendationsViewModel viewModel, ILifecycleOwner lifecycleOwner, NestedScrollView scrollView)
        {
            // Clears earlier content so that a second setup call does not stack another block
            // list.
            RemoveAllViews();
            // Inflated with this view as root, so the layout is attached here and the returned
            // view is this view.
            var view = Inflate(Context, Resource.Layout.view_recommendations, this);
            var blocksView = view.FindViewById<RecyclerView>(Resource.Id.recommendationBlocksRecyclerView)!;

            // The screen's scroll view moves the blocks; the list only lays them out.
            blocksView.NestedScrollingEnabled = false;
            blocksView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            // Each block row's bindings go into that row's own disposable, which is passed on to
            // BindBlock.
            blocksView.SetAdapter(new ObservableRecyclerAdapter<RecommendationBlockItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_recommendation_block,
                DataSource = viewModel.Blocks,
                BindViewHolderDelegate = (holder, block, position, disposable) => BindBlock(holder, block, viewModel, disposable)
            });

            // Disposed with the lifecycle owner passed in, not with this view.
            new EBinding
            {
                () => Visibility == viewModel.IsVisible.ToVisibility()
            }.AutoDisposeOnDestroy(lifecycleOwner);
        }

        /// <summary>
        /// Runs on every bind of a block row, so the product list gets a fresh layout manager and
        /// adapter each time.
        /// </summary>
        private void BindBlock(CachingViewHolder holder, RecommendationBlockItemViewModel block, RecommendationsViewModel viewModel,
            System.Reactive.Disposables.CompositeDisposable disposable)
        {
            holder.FindCachedView<TextView>(Resource.Id.recommendationsTitle)!.Text = block.Title;
            var showAll = holder.FindCachedView(Resource.Id.recommendationsShowAll)!;
            // The chevron shows only when ShevronVisible is true.
            showAll.Visibility = block.ShevronVisible.ToVisibility();

            var productsView = holder.FindCachedView<RecyclerView>(Resource.Id.recommendationProductsRecyclerView)!;
            productsView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            // The tiles are bound from a copy of block.Items, so the row shows the items present
            // at bind time.
            productsView.SetAdapter(new ObservableRecyclerAdapter<ProductItemViewModel, ProductItemViewHolder>
            {
                CellLayoutId = Resource.Layout.item_product_tile,
                DataSource = new System.Collections.Generic.List<ProductItemViewModel>(block.Items),
                BindViewHolderDelegate = (productHolder, item, itemPosition, itemDisposable) =>
                {
                    // The tile's shops popup opens over the whole screen.
                    if (Context is FragmentActivity activity)
                    {
                        // Without a FragmentActivity context, this step is skipped.
                        productHolder.AddFragmentManager(activity.SupportFragmentManager);
                    }

                    // Quantity requests from a tile go to the view model's ShowQtyDialogCommand.
                    productHolder.BindData(item, itemDisposable, viewModel.ShowQtyDialogCommand);
                    var rating = productHolder.FindCachedView(Resource.Id.RatingLayout);
                    // The rating click is bound only when the tile has a RatingLayout, and it is
                    // disposed with the tile's bindings.
                    if (rating != null)
                    {
                        new EBinding
                        {
                            { rating, nameof(rating.Click), () => viewModel.OnReviewsClick(item) }
                        }.AddTo(itemDisposable);
                    }
                },
                ClickCallback = (productHolder, item, itemPosition) => viewModel.OnProductClick(item)
            });

            // A tap on the chevron passes the whole block to OnShowAllClick.
            new EBinding
            {
                { showAll, nameof(showAll.Click), () => viewModel.OnShowAllClick(block) }
            }.AddTo(disposable);
        }
    }
}
