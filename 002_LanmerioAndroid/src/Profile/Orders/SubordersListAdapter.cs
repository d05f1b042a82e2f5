using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.Orders;
using JetBrains.Annotations;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using ArrayAdapter = Android.Widget.ArrayAdapter;
using Exception = System.Exception;
using ImageView = Android.Widget.ImageView;
using TextView = Android.Widget.TextView;
using View = Android.Views.View;

namespace Lanmerio.Android.Profile.Orders
{
    /// <summary>
    /// List adapter for the orders inside one multi-order card; tapping a row, a product or the
    /// carousel opens that order's details.
    /// </summary>
    public class SubordersListAdapter : ArrayAdapter<OrderItemViewModel>
    {
        private List<OrderItemViewModel> _orderItemViewModels;
        private OrdersViewModel _ordersViewModel;

        public SubordersListAdapter([NotNull] Context context, [NotNull] List<OrderItemViewModel> objects,
            OrdersViewModel ordersViewModel) : base(context, 0, objects)
        {
            _orderItemViewModels = objects;
            _ordersViewModel = ordersViewModel;
        }

        /// <summary>
        /// Counts the list passed in, so adding to that list outside the adapter changes Count
        /// without notifying.
        /// </summary>
        public override int Count => _orderItemViewModels.Count;

        public override View GetView(int position, View? convertView, ViewGroup parent)
        {
            var retval = convertView;

            // Views are filled in only when first created; a recycled convertView is returned as
            // is and keeps the data of the position it was built for.
            if (retval == null)
            {
                var inflater = LayoutInflater.From(Context);
                retval = inflater?.Inflate(Resource.Layout.item_suborder_for_multi_order, parent, false);

                var orderHeaderLayout = retval.RequireView<OrdersItemHeaderLayout>(Resource.Id.orderHeaderLayout);
                var productsCountTextView = retval.FindViewById<TextView>(Resource.Id.productsCountTextView);
                var priceTextView = retval.FindViewById<TextView>(Resource.Id.priceTextView);
                var dateHeaderTextView = retval.FindViewById<TextView>(Resource.Id.dateHeaderTextView);
                var detailTextView = retval.FindViewById<TextView>(Resource.Id.detailTextView);
                var productsCarouselRecyclerView =
                    retval.FindViewById<RecyclerView>(Resource.Id.productsCarouselRecyclerView);

                // Captured by the click handlers below, so every handler on this row navigates to
                // the order at this position.
                var orderViewModel = _orderItemViewModels[position];

                productsCountTextView.Text = orderViewModel.CountOfProductsText;
                priceTextView.Text = orderViewModel.PriceText;
                detailTextView.Text = orderViewModel.DetailLabel;

                dateHeaderTextView.Text = orderViewModel.DateHeader;
                dateHeaderTextView.Visibility = orderViewModel.IsShowHeader ? ViewStates.Visible : ViewStates.Gone;
                orderHeaderLayout.Bind(orderViewModel.HeaderViewModel);
                var adapter = new ObservableRecyclerAdapter<OrderItemProductItemViewModel, CachingViewHolder>()
                {
                    CellLayoutId = Resource.Layout.item_order_product,
                    DataSource = orderViewModel.Products,
                    BindViewHolderDelegate = OnBindOrderProduct,
                    ClickCallback = ((vh, m, i) => { _ordersViewModel.NavigateToDetails(orderViewModel); })
                };
                productsCarouselRecyclerView.SetAdapter(adapter);
                retval.Click += (o, e) =>
                {
                    _ordersViewModel.NavigateToDetails(orderViewModel);
                };

                // Any touch event on the carousel, including scroll gestures, triggers navigation
                // to the order.
                productsCarouselRecyclerView.Touch += (o, e) => { _ordersViewModel.NavigateToDetails(orderViewModel); };
            }

            return retval;
        }

        private void OnBindOrderProduct(CachingViewHolder viewHolder, OrderItemProductItemViewModel item,
            int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            var productImageImageView = viewHolder.FindCachedView<ImageView>(Resource.Id.productImageImageView);

            // Products without an image path keep whatever the cell's image view already shows.
            if (!string.IsNullOrEmpty(item.ImagePath))
            {
                productImageImageView.FromUrl(item.ImagePath, loadOnlyFromCache: false);
            }
        }
    }
}
