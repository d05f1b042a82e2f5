using System;
using System.Reactive.Disposables;
using Android.Content;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Home;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Profile.Orders.Extensions;
using EBind;
using Google.Android.Material.Button;

namespace Lanmerio.Android.Home
{
    /// <summary>
    /// One row of the home screen's list of active orders (shown when there is more than one):
    /// the order's number and status, how and when it is received, and the "I am here" button
    /// while it waits for the user. A tap on the row opens the order.
    /// </summary>
    public class MultiOrdersHomeItemViewHolder : CachingViewHolder
    {
        private readonly HomeViewModel _homeViewModel;
        private readonly TextView _titleTextView;
        private readonly TextView _subtitleTextView;
        private readonly MaterialButton _getOrderButton;

        public MultiOrdersHomeItemViewHolder(View itemView, Context context, HomeViewModel homeViewModel) : base(itemView)
        {
            _homeViewModel = homeViewModel;
            _titleTextView = itemView.FindViewById<TextView>(Resource.Id.multiordersTitleTextView)!;
            _subtitleTextView = itemView.FindViewById<TextView>(Resource.Id.multiordersSubtitleTextView)!;
            _getOrderButton = itemView.FindViewById<MaterialButton>(Resource.Id.getOrdersButton)!;
        }

        public void DoBind(OrderItemViewModel model, CompositeDisposable disposable)
        {
            var lastOrder = new LastOrderViewModel(model.Order);

            _titleTextView.Text = $"Заказ №{model.OrderId} · {model.Status.ConvertToString()}";
            _subtitleTextView.Text = string.IsNullOrWhiteSpace(model.StoreName)
                ? model.DetailLabel
                : $"{model.DetailLabel} • {model.StoreName}";
            _getOrderButton.Text = lastOrder.ReadyToReceiveDriveText;
            _getOrderButton.Visibility = lastOrder.IsReadyToReceiveButtonVisible.ToVisibility();

            new EBinding
            {
                { ItemView, nameof(ItemView.Click), () => _homeViewModel.OrdersHomeViewModel.OpenDetails(model.OrderId) },
                { _getOrderButton, nameof(_getOrderButton.Click), () => _homeViewModel.OrdersHomeViewModel.OnReadyClicked(model) },
            }.AddTo(disposable);
        }
    }
}
