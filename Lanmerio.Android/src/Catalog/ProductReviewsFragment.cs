/*
 * Lists the reviews of one product in a RecyclerView, filling each cell from a Review.
 * ListStateViews switches between the list, its empty text and its retry button by the view
 * model's state. Bindings push a fresh copy of the review list into the adapter whenever
 * ViewModel.Reviews changes, and the retry button reruns LoadReviews.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Reviews.Model;
using Lanmerio.Common.Ecom.Reviews.ViewModels;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// The reviews of one product: author, rating, date, text, pros and cons of each.
    /// </summary>
    internal class ProductReviewsFragment : BaseToolbarFragment<ProductReviewsViewModel>
    {
        /// <summary>
        /// The navigation parameter goes through the data broker, and the view model is made from
        /// the returned token.
        /// </summary>
        public ProductReviewsFragment(Func<BrokerToken, ProductReviewsViewModel> newViewModel, IDataBroker dataBroker)
            : base(f => newViewModel(dataBroker.Push(f.RequireNavParam<ProductReviewsViewModel.Parameter>())))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_product_reviews;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var reviewsView = view.RequireView<RecyclerView>(Resource.Id.reviewsRecyclerView);
            // ListStateViews ties the list to its empty text and retry button; it is given the
            // initial state here and later states by the binding below.
            var states = new ListStateViews(view, reviewsView, ViewModel.State);

            ToolbarTitle = ViewModel.Title;
            states.EmptyText.Text = ViewModel.EmptyText;

            var adapter = new ObservableRecyclerAdapter<Review, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_product_review,
                BindViewHolderDelegate = (holder, review, position, disposable) =>
                {
                    holder.RequireCachedView<TextView>(Resource.Id.authorTextView).Text = review.AuthorName;
                    holder.RequireCachedView<RatingBar>(Resource.Id.ratingBar).Rating = review.Rate;
                    // A review with no date leaves the date line blank; a date is written with
                    // two-digit day and month and a four-digit year, separated by dots.
                    holder.RequireCachedView<TextView>(Resource.Id.dateTextView).Text = review.Date?.ToString("dd.MM.yyyy");
                    SetText(holder.RequireCachedView<TextView>(Resource.Id.reviewTextView), review.Text);
                    SetText(holder.RequireCachedView<TextView>(Resource.Id.prosTextView), review.Pros);
                    SetText(holder.RequireCachedView<TextView>(Resource.Id.consTextView), review.Cons);
                }
            };
            reviewsView.SetLayoutManager(new LinearLayoutManager(Context));
            reviewsView.SetAdapter(adapter);

            // The first binding reruns whenever ViewModel.Reviews changes, replacing the adapter's
            // data. The retry click starts LoadReviews without awaiting it, so the click handler
            // returns at once.
            new EBinding
            {
                { () => ShowReviews(adapter, ViewModel.Reviews) },
                { () => states.Show(ViewModel.State) },
                { states.RetryButton, nameof(View.Click), () => ViewModel.LoadReviews().SafeFireAndForget() }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// Copying gives the adapter a separate list object rather than the view model's own
        /// instance.
        /// </summary>
        private static void ShowReviews(ObservableRecyclerAdapter<Review, CachingViewHolder> adapter, IReadOnlyList<Review> reviews) =>
            adapter.DataSource = new List<Review>(reviews);

        /// <summary>
        /// An empty part of a review (no pros, say) hides its line.
        /// </summary>
        private static void SetText(TextView textView, string? text)
        {
            // A null text counts as empty too, so its line is hidden as well.
            textView.Text = text;
            textView.SetVisibility(!string.IsNullOrEmpty(text));
        }
    }
}
