/*
 * Builds the rows of the inner order list of a multi-order card. Each row holds the order's
 * header, product count, price, detail label, an optional date header and a product carousel. The
 * ListView reuses rows, so GetView refills every field and gives the carousel a new adapter each
 * time. Click and touch handlers, by contrast, are attached once, when a row is first inflated,
 * and find their order through the row's Tag. Every tap, on the row or on the carousel, goes to
 * OrdersViewModel.NavigateToDetails. OnBindOrderProduct fills each carousel cell's image.
 */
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
    public class SubordersListAdapter : ArrayAdapter<OrderItemViewModel>
    {
        private List<OrderItemViewModel> _orderItemViewModels;
        private OrdersViewModel _ordersViewModel;

        public SubordersListAdapter([NotNull] Context context, [NotNull] List<OrderItemViewModel> objects,
            OrdersViewModel ordersViewModel) : base(context, 0, objects)
        {
            // The same list is passed to the base class, and Count and every position lookup read
            // it.
            _orderItemViewModels = objects;
            _ordersViewModel = ordersViewModel;
        }

        public override int Count => _orderItemViewModels.Count;

        public override View GetView(int position, View? convertView, ViewGroup parent)
        {
            var retval = convertView;

            // Views are created only when no convertView is given; every view, recycled or new, is
            // filled in with the data of the current position.
            if (retval == null)
            {
                var inflater = LayoutInflater.From(Context);
                // attachToRoot is false because the ListView adds the returned row to itself.
                retval = inflater?.Inflate(Resource.Layout.item_suborder_for_multi_order, parent, false);
            }

            // The tag is updated on every call. For example, a row built for position 0 and reused
            // for position 2 gets Tag 2, so its old handlers now open order 2.
            retval.Tag = position;

            var orderHeaderLayout = retval.RequireView<OrdersItemHeaderLayout>(Resource.Id.orderHeaderLayout);
            var productsCountTextView = retval.FindViewById<TextView>(Resource.Id.productsCountTextView);
            var priceTextView = retval.FindViewById<TextView>(Resource.Id.priceTextView);
            var dateHeaderTextView = retval.FindViewById<TextView>(Resource.Id.dateHeaderTextView);
            var detailTextView = retval.FindViewById<TextView>(Resource.Id.detailTextView);
            var productsCarouselRecyclerView =
                retval.FindViewById<RecyclerView>(Resource.Id.productsCarouselRecyclerView);

            // Captured by the carousel click callback below; the row and carousel touch handlers
            // read the current position from the row's tag.
            var orderViewModel = _orderItemViewModels[position];

            productsCountTextView.Text = orderViewModel.CountOfProductsText;
            priceTextView.Text = orderViewModel.PriceText;
            detailTextView.Text = orderViewModel.DetailLabel;

            dateHeaderTextView.Text = orderViewModel.DateHeader;
            dateHeaderTextView.Visibility = orderViewModel.IsShowHeader ? ViewStates.Visible : ViewStates.Gone;
            orderHeaderLayout.Bind(orderViewModel.HeaderViewModel);
            // A new carousel adapter is made on every call, including the measuring calls from
            // MultiOrdersItemViewHolder. Its ClickCallback uses the order captured above.
            var adapter = new ObservableRecyclerAdapter<OrderItemProductItemViewModel, CachingViewHolder>()
            {
                CellLayoutId = Resource.Layout.item_order_product,
                DataSource = orderViewModel.Products,
                BindViewHolderDelegate = OnBindOrderProduct,
                ClickCallback = ((vh, m, i) => { _ordersViewModel.NavigateToDetails(orderViewModel); })
            };
            productsCarouselRecyclerView.SetAdapter(adapter);
            // Attaching handlers on each reuse would stack them, so one tap would navigate several
            // times.
            if (convertView == null)
            {
                retval.Click += (o, e) =>
                {
                    _ordersViewModel.NavigateToDetails(_orderItemViewModels[(int)retval.Tag]);
                };

                // A tap on the carousel that is not part of a scroll gesture navigates to the order;
                // the touch is left unhandled so the carousel can still scroll.
                productsCarouselRecyclerView.Touch += (o, e) =>
                {
                    e.Handled = false;
                    // A finger lifted while the carousel is idle counts as a tap. During a fling
                    // the state is not idle, so no navigation happens.
                    if (e.Event?.Action == MotionEventActions.Up &&
                        productsCarouselRecyclerView.ScrollState == RecyclerView.ScrollStateIdle)
                    {
                        _ordersViewModel.NavigateToDetails(_orderItemViewModels[(int)retval.Tag]);
                    }
                };
            }

            return retval;
        }

        private void OnBindOrderProduct(CachingViewHolder viewHolder, OrderItemProductItemViewModel item,
            int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            var productImageImageView = viewHolder.FindCachedView<ImageView>(Resource.Id.productImageImageView);

            // Products without an image path show an empty image view.
            if (!string.IsNullOrEmpty(item.ImagePath))
            {
                productImageImageView.FromUrl(item.ImagePath, loadOnlyFromCache: false);
            }
            else
            {
                // Carousel cells are recycled, so clearing the image stops a previous product's
                // picture from showing.
                productImageImageView.SetImageDrawable(null);
            }
        }
    }
}
