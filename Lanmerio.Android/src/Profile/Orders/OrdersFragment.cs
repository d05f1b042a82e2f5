/*
 * Shows the order list through one adapter whose rows are lists of orders: a row of several orders
 * becomes the group card, and a row of one becomes a plain order row with its product carousel. A
 * VisibilitySwitch shows the list, the loader, the empty text or the error block according to the
 * view model's state. Binding the last row asks for the next page. View model commands open the
 * details screen, the issuing zone popup or the arrival dialog chain, and both popups reload the
 * list afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Drive;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Drive;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Orders;

namespace Lanmerio.Android.Profile.Orders
{
    /// <summary>
    /// The user's orders: the group card of orders ready in one store first, then each order as a
    /// row; a row opens the order's details, the group card's button the pickup dialogs.
    /// </summary>
    internal class OrdersFragment : BaseToolbarFragment<OrdersViewModel>
    {
        /// <summary>
        /// Creates the arrival and bringing dialogs for the car pickup flow.
        /// </summary>
        private readonly FragmentFactory _fragmentFactory;

        public OrdersFragment(Func<AndroidX.Fragment.App.Fragment, OrdersViewModel> newViewModel, FragmentFactory fragmentFactory)
            : base(newViewModel)
        {
            _fragmentFactory = fragmentFactory;
        }

        protected override int LayoutId => Resource.Layout.fragment_orders;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var ordersRecyclerView = view.RequireView<RecyclerView>(Resource.Id.ordersRecyclerView);
            var loadingView = view.RequireView<View>(Resource.Id.loadingView);
            var emptyTextView = view.RequireView<TextView>(Resource.Id.emptyTextView);
            var errorLayout = view.RequireView<View>(Resource.Id.errorLayout);
            var errorTitleTextView = view.RequireView<TextView>(Resource.Id.errorTitleTextView);
            var errorMessageTextView = view.RequireView<TextView>(Resource.Id.errorMessageTextView);
            var retryButton = view.RequireView<Button>(Resource.Id.retryButton);

            // These texts are set once; the error texts can change, so they are bound below.
            ToolbarTitle = ViewModel.Title;
            emptyTextView.Text = ViewModel.EmptyText;
            retryButton.Text = ViewModel.RetryButtonText;

            ordersRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            // Each data item is a row, a List<OrderItemViewModel>; the view type, the holder and
            // the binding all depend on how many orders it holds.
            var adapter = new ObservableRecyclerAdapter<List<OrderItemViewModel>, CachingViewHolder>
            {
                DataSource = ViewModel.OrderRows,
                GetItemViewTypeDelegate = GetItemViewType,
                CreateViewHolderDelegate = CreateViewHolder,
                BindViewHolderDelegate = BindRow
            };
            ordersRecyclerView.SetAdapter(adapter);
            // The adapter's view holders are disposed when the view is destroyed.
            adapter.DisposeViewHolders().AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Maps each state to the view shown for it.
            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, ordersRecyclerView },
                { VisualState.InProgress, loadingView },
                { VisualState.Empty, emptyTextView },
                { VisualState.Error, errorLayout },
            };

            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => errorTitleTextView.Text == ViewModel.ErrorTitle,
                () => errorMessageTextView.Text == ViewModel.ErrorMessage,
                { retryButton, nameof(retryButton.Click), () => ViewModel.Reload().SafeFireAndForget() },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Details navigation goes through NavigateTo with the view model's parameter, and
            // these subscriptions end with the view.
            ViewModel.NavigateToOrderDetailsCommand
                .SafeSubscribe(NavigateTo<OrderDetailsFragment, OrderDetailsViewModel.Parameter>, ViewLifecycleOwner);
            ViewModel.OpenIssuingZonePopupCommand.SafeSubscribe(OpenIssuingZonePopup, ViewLifecycleOwner);
            // The dialog chain is async and not awaited; SafeFireAndForget runs it from the
            // command callback.
            ViewModel.OpenIsArrivedPopupCommand
                .SafeSubscribe(order => OpenIsArrivedDialog(order).SafeFireAndForget(), ViewLifecycleOwner);
        }

        /// <summary>
        /// A row of several orders is the group card; a row of one is a plain order row.
        /// </summary>
        private int GetItemViewType(int position) =>
            ViewModel.OrderRows[position].Count > 1
                ? Resource.Layout.HomeMultiOrderViewHolderCellLayout
                : Resource.Layout.item_suborder_for_multi_order;

        /// <summary>
        /// The layout id returned by GetItemViewType doubles as the view type, so it arrives here
        /// as cellLayoutId: e.g. a row of 3 orders gets HomeMultiOrderViewHolderCellLayout and a
        /// MultiOrdersItemViewHolder, while a row of 1 gets a plain CachingViewHolder.
        /// </summary>
        private CachingViewHolder CreateViewHolder(ViewGroup parent, int cellLayoutId)
        {
            // The item view is inflated without attaching it to the parent, because the
            // RecyclerView adds it itself.
            var itemView = LayoutInflater.Inflate(cellLayoutId, parent, false)!;
            return cellLayoutId == Resource.Layout.HomeMultiOrderViewHolderCellLayout
                ? new MultiOrdersItemViewHolder(itemView, Context, ViewModel)
                : new CachingViewHolder(itemView);
        }

        private void BindRow(CachingViewHolder viewHolder, List<OrderItemViewModel> row, int position,
            CompositeDisposable disposable)
        {
            // The holder type set in CreateViewHolder picks the binding; a plain row binds its
            // only order, row[0].
            if (viewHolder is MultiOrdersItemViewHolder multiOrdersViewHolder)
            {
                multiOrdersViewHolder.DoBind(row, disposable);
            }
            else
            {
                BindOrder(viewHolder, row[0], disposable);
            }

            // The last row asks for the next page.
            if (position == ViewModel.OrderRows.Count - 1)
            {
                // For example, with 20 rows, binding position 19 calls LoadMore, and every later
                // bind of that last position calls it again.
                ViewModel.LoadMore().SafeFireAndForget();
            }
        }

        private void BindOrder(CachingViewHolder viewHolder, OrderItemViewModel order, CompositeDisposable disposable)
        {
            var orderHeaderLayout = viewHolder.FindCachedView<OrdersItemHeaderLayout>(Resource.Id.orderHeaderLayout)!;
            var productsCountTextView = viewHolder.FindCachedView<TextView>(Resource.Id.productsCountTextView)!;
            var priceTextView = viewHolder.FindCachedView<TextView>(Resource.Id.priceTextView)!;
            var dateHeaderTextView = viewHolder.FindCachedView<TextView>(Resource.Id.dateHeaderTextView)!;
            var detailTextView = viewHolder.FindCachedView<TextView>(Resource.Id.detailTextView)!;
            var productsRecyclerView = viewHolder.FindCachedView<RecyclerView>(Resource.Id.productsCarouselRecyclerView)!;

            orderHeaderLayout.Bind(order.HeaderViewModel);
            productsCountTextView.Text = order.CountOfProductsText;
            priceTextView.Text = order.PriceText;
            detailTextView.Text = order.DetailLabel;
            dateHeaderTextView.Text = order.DateHeader;
            // The date header shows only when IsShowHeader is set; Gone also frees its space.
            dateHeaderTextView.Visibility = order.IsShowHeader ? ViewStates.Visible : ViewStates.Gone;

            // A new carousel adapter is set on every bind; a tap on any product opens the same
            // order's details as a tap on the row.
            productsRecyclerView.SetAdapter(new ObservableRecyclerAdapter<OrderItemProductItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_order_product,
                DataSource = order.Products,
                BindViewHolderDelegate = BindOrderProduct,
                ClickCallback = (_, _, _) => ViewModel.NavigateToDetails(order)
            });

            // The row's click binding joins this bind's disposable, so it ends with this bind.
            new EBinding
            {
                { viewHolder.ItemView, nameof(viewHolder.ItemView.Click), () => ViewModel.NavigateToDetails(order) },
            }.AddTo(disposable);
        }

        private static void BindOrderProduct(CachingViewHolder viewHolder, OrderItemProductItemViewModel item,
            int position, CompositeDisposable disposable)
        {
            var productImageView = viewHolder.FindCachedView<ImageView>(Resource.Id.productImageImageView)!;
            // A product without an image path clears the image, so a recycled holder does not keep
            // the previous product's picture.
            if (!string.IsNullOrEmpty(item.ImagePath))
            {
                productImageView.FromUrl(item.ImagePath, loadOnlyFromCache: false);
            }
            else
            {
                productImageView.SetImageDrawable(null);
            }
        }

        /// <summary>
        /// Where the ready orders are handed out; once the shop says it is bringing them, the list
        /// is loaded again to show their new status.
        /// </summary>
        private void OpenIssuingZonePopup(IssuingAreaViewModel.Parameter parameter)
        {
            // The popup gets a callback that reloads this list when it navigates to the orders.
            var fragment = Show<IssuingAreaPopupFragment, IssuingAreaViewModel.Parameter>(parameter);
            fragment.NavigateToOrders = () => ViewModel.Reload().SafeFireAndForget();
        }

        /// <summary>
        /// A car pickup: asks whether the customer has arrived; on yes the "already bringing" sheet
        /// follows. The list is loaded again whatever the answer.
        /// </summary>
        private async Task OpenIsArrivedDialog(OrderItemViewModel order)
        {
            // The dialogs need an AppCompatActivity's SupportFragmentManager; with any other
            // current activity, no dialog is shown, but the list still reloads.
            if (Xamarin.Essentials.Platform.CurrentActivity is AppCompatActivity activity)
            {
                var fragment = _fragmentFactory.Instantiate<AskIsPersonArrivedFragment>();
                // The order id travels to the dialog's view model in its arguments.
                fragment.Arguments = new AskIsPersonArrivedViewModel.Parameter(order.OrderId).ToNavBundle();
                fragment.Show(activity.SupportFragmentManager, null);
                // Execute waits for the user's answer; only Agree shows the bringing sheet.
                if (await fragment.Execute() == AgreeState.Agree)
                {
                    var bringingFragment = _fragmentFactory.Instantiate<AlreadyBringingPopupFragment>();
                    bringingFragment.Show(activity.SupportFragmentManager, null);
                }
            }

            // Reload is awaited, so an exception from it surfaces in the SafeFireAndForget that
            // started this method.
            await ViewModel.Reload();
        }
    }
}
