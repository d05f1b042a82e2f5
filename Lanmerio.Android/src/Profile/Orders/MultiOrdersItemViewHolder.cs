/*
 * Shows one card for a group of orders picked up together, with a title built from the order
 * count, a subtitle with a store and pickup time, an inner list of the orders and a get-orders
 * button. DoBind passes the orders to a SubordersListAdapter, which supplies one row per order. It
 * then makes the inner list tall enough for every row and rebinds the button to the orders of this
 * bind. Only the constructor that takes a view sets the child views that DoBind uses.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Profile.Orders;
using Google.Android.Material.Chip;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics.Drawables;
using AndroidX.ConstraintLayout.Widget;
using Lanmerio.Common.Extensions;
using AndroidX.RecyclerView.Widget;

namespace Lanmerio.Android.Profile.Orders
{
    public class MultiOrdersItemViewHolder : CachingViewHolder
    {
        private Context _context;

        private OrdersViewModel _ordersViewModel;

        private ListView _ordersListView;

        private TextView _multiordersTitleTextView;
        private TextView _multiordersSubtitleTextView;

        private Google.Android.Material.Button.MaterialButton _getOrdersButton;

        /// <summary>
        /// Holds the button binding made by the last DoBind, so that the next bind of this reused
        /// holder can release it first.
        /// </summary>
        private List<System.IDisposable> _reuseDisposable = new List<System.IDisposable>();

        public MultiOrdersItemViewHolder(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public MultiOrdersItemViewHolder(View itemView, Context context, OrdersViewModel ordersViewModel) :
            base(itemView)
        {
            _ordersViewModel = ordersViewModel;

            _multiordersTitleTextView = itemView.FindViewById<TextView>(Resource.Id.multiordersTitleTextView);
            _multiordersSubtitleTextView = itemView.FindViewById<TextView>(Resource.Id.multiordersSubtitleTextView);
            _ordersListView = itemView.FindViewById<ListView>(Resource.Id.ordersListView);
            _getOrdersButton =
                itemView.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.getOrdersButton);
            _context = context;
        }

        public void DoBind(List<OrderItemViewModel> orderItemViewModels,
            System.Reactive.Disposables.CompositeDisposable disposable)
        {
            // First() throws on an empty list, so a group must hold at least one order. The
            // subtitle shows only the first order's store and pickup time for the whole group.
            var firstItem = orderItemViewModels.First();
            // Each DeclineNoun call is given the count and three word forms, so the title words
            // agree with the number of orders.
            var ordersWordEnding =
                Lanmerio.Common.Helpers.GrammarHelper.DeclineNoun(orderItemViewModels.Count, "заказ", "заказа", "заказов");
            var deliveryWordEnding = Lanmerio.Common.Helpers.GrammarHelper.DeclineNoun(orderItemViewModels.Count, "готов", "готовы", "готовы");

            _multiordersTitleTextView.Text =
                $"{orderItemViewModels.Count} {ordersWordEnding} {deliveryWordEnding} к выдаче";
            _multiordersSubtitleTextView.Text = "самовывоз " + firstItem.StoreName + " • " + firstItem.BySelfDateTimeText;
            

            var adapter = new SubordersListAdapter(_context, orderItemViewModels, _ordersViewModel);

            _ordersListView.Adapter = adapter;

            // Each row is measured with an unspecified spec (0, 0), so it reports its natural
            // height. For example, three 200px rows with a 2px divider give 600 + 2 × 2 = 604px.
            // That lets the list show every row at once instead of scrolling inside the card.
            int totalHeight = 0;
            for (int i = 0; i < adapter.Count; i++)
            {
                // A null convertView makes the adapter inflate and fill a new row just for
                // measuring.
                View item = adapter.GetView(i, null, _ordersListView);
                item.Measure(0, 0);
                totalHeight += item.MeasuredHeight;
            }

            var childParams = _ordersListView.LayoutParameters;
            childParams.Height = totalHeight + (_ordersListView.DividerHeight * (adapter.Count - 1));
            _ordersListView.LayoutParameters = childParams;
            _ordersListView.RequestLayout();

            // Disposes earlier bindings, then drops the references to them.
            foreach (var reuse in _reuseDisposable)
            {
                reuse.Dispose();
            }
            _reuseDisposable.Clear();

            // The click lambda captures this bind's list, so a tap always reports the orders that
            // are on screen now.
            new EBind.EBinding()
                .Add(_getOrdersButton, nameof(_getOrdersButton.Click),
                    () => _ordersViewModel.OnGetOrderClick(orderItemViewModels))
                .AddTo(_reuseDisposable);
        }
    }
}
