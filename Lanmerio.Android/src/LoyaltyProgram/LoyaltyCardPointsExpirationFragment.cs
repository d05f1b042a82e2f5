/*
 * The balance header and the feed share one view model. OnViewCreated sets fixed texts once, binds
 * the balance item and error texts, and lets State choose between content, progress, empty and
 * error views. The feed is an adapter over ItemsCollection: each item's type picks its row layout
 * through GetItemLayout, and OnBindItem fills that layout's labels. The two switches must agree,
 * since a row only has the ids of its own layout. Retry goes straight to the view model's Retry.
 */
using System;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration;
using Fragment = AndroidX.Fragment.App.Fragment;
using VisualState = Lanmerio.Common.LoyaltyProgram.ViewModels.PointsExpiration.LoyaltyCardPointsExpirationViewModel.VisualState;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// When the card's points expire: the balance, then a month row, a day row and the amount of
    /// each kind of points that expires that day.
    /// </summary>
    internal class LoyaltyCardPointsExpirationFragment : BaseToolbarFragment<LoyaltyCardPointsExpirationViewModel>
    {
        public LoyaltyCardPointsExpirationFragment(Func<Fragment, LoyaltyCardPointsExpirationViewModel> newViewModel)
            : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_loyalty_card_points_expiration;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var contentView = view.RequireView<View>(Resource.Id.points_expiration_content);
            var progressView = view.RequireView<View>(Resource.Id.points_expiration_progress);
            var emptyView = view.RequireView<View>(Resource.Id.points_expiration_empty_layout);
            var errorView = view.RequireView<View>(Resource.Id.points_expiration_error_layout);

            var basicPointsTitle = view.RequireView<TextView>(Resource.Id.points_expiration_basic_points_title);
            var basicPointsValue = view.RequireView<TextView>(Resource.Id.points_expiration_basic_points_value);
            var basicPointsKopecks = view.RequireView<TextView>(Resource.Id.points_expiration_basic_points_kopecks);
            var expressPointsTitle = view.RequireView<TextView>(Resource.Id.points_expiration_express_points_title);
            var expressPointsValue = view.RequireView<TextView>(Resource.Id.points_expiration_express_points_value);
            var expressPointsKopecks = view.RequireView<TextView>(Resource.Id.points_expiration_express_points_kopecks);
            var hint = view.RequireView<TextView>(Resource.Id.points_expiration_hint);
            var list = view.RequireView<RecyclerView>(Resource.Id.points_expiration_list);

            var emptyTitle = view.RequireView<TextView>(Resource.Id.points_expiration_empty_title);
            var emptyDescription = view.RequireView<TextView>(Resource.Id.points_expiration_empty_description);
            var errorTitle = view.RequireView<TextView>(Resource.Id.error_message);
            var errorDescription = view.RequireView<TextView>(Resource.Id.error_hint);
            var retryButton = view.RequireView<Button>(Resource.Id.retry_button);

            // Fixed texts for titles, hint, empty state and retry button, read once when the view
            // is created.
            ToolbarTitle = ViewModel.ScreenTitle;
            basicPointsTitle.Text = ViewModel.BasicPointsText;
            expressPointsTitle.Text = ViewModel.ExpressPointsText;
            hint.Text = ViewModel.HintText;
            emptyTitle.Text = ViewModel.EmptyTitle;
            emptyDescription.Text = ViewModel.EmptyDescription;
            retryButton.Text = ViewModel.RetryButtonText;

            // Vertical list; the adapter reads ItemsCollection by position, so the view type is
            // computed from the same collection the adapter shows.
            list.SetLayoutManager(new LinearLayoutManager(Context));
            // The view type for a position is the layout resource id itself, so rows of different
            // kinds are never recycled into each other's layouts.
            list.SetAdapter(new ObservableRecyclerAdapter<FeedItemViewModel, CachingViewHolder>
            {
                DataSource = ViewModel.ItemsCollection,
                GetItemViewTypeDelegate = position => GetItemLayout(ViewModel.ItemsCollection[position]),
                BindViewHolderDelegate = OnBindItem,
            });

            // Each state maps to one view; the binding below calls SwitchState whenever State
            // changes.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, contentView },
                { VisualState.InProgress, progressView },
                { VisualState.Empty, emptyView },
                { VisualState.Error, errorView },
            };

            // Read once into a local, so the bindings below follow the properties of this item; a
            // later replacement of the item on the view model would not reach them.
            var balance = ViewModel.NewLoyaltyCardBalanceItemViewModel;

            // Error texts and balance values are bound, so they follow the view model; the texts
            // above are set once and do not.
            new EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => errorTitle.Text == ViewModel.ErrorTitle,
                () => errorDescription.Text == ViewModel.ErrorDescription,
                () => basicPointsValue.Text == balance.Points,
                () => basicPointsKopecks.Text == balance.Kopecks,
                () => expressPointsValue.Text == balance.ExpressPoints,
                () => expressPointsKopecks.Text == balance.ExpressKopecks,
                { retryButton, nameof(retryButton.Click), ViewModel.Retry },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// For example, a feed of month, day, points, points gets the month, date, item and item
        /// layouts; any type other than month or day falls to the points row layout.
        /// </summary>
        private static int GetItemLayout(FeedItemViewModel item) => item switch
        {
            MonthAndYearItemViewModel => Resource.Layout.points_expiration_month_item,
            DateItemViewModel => Resource.Layout.points_expiration_date_item,
            _ => Resource.Layout.points_expiration_item,
        };

        /// <summary>
        /// Matches GetItemLayout case for case; a points item reads its letter, title and amount
        /// from the points row layout, and an item of any other type is left as the row was
        /// inflated or last bound.
        /// </summary>
        private static void OnBindItem(CachingViewHolder holder, FeedItemViewModel item, int position, CompositeDisposable disposable)
        {
            switch (item)
            {
                case MonthAndYearItemViewModel month:
                    holder.RequireCachedView<TextView>(Resource.Id.points_expiration_month_label).Text = month.Text;
                    break;
                case DateItemViewModel date:
                    holder.RequireCachedView<TextView>(Resource.Id.points_expiration_date_label).Text = date.Text;
                    break;
                case PointsExpirationItemViewModel points:
                    holder.RequireCachedView<TextView>(Resource.Id.points_expiration_item_letter).Text = points.TypeLetter;
                    holder.RequireCachedView<TextView>(Resource.Id.points_expiration_item_title).Text = points.Title;
                    holder.RequireCachedView<TextView>(Resource.Id.points_expiration_item_points).Text = points.PointsFormat;
                    break;
            }
        }
    }
}
