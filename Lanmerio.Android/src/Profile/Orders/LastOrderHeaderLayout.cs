/*
 * Fills an order header view and provides shared helpers for order header widgets.
 * LastOrderHeaderLayout inflates its own content from a layout attribute and looks up its child
 * views once in the constructor. Bind then copies the number, change label, delivery time and
 * price from a view model. OrderItemHeaderUtils sets status text and colors, shows or hides the
 * change label, and sets a created-at text with its visibility.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Profile.Orders.Extensions;

namespace Lanmerio.Android.Profile.Orders
{
    public class LastOrderHeaderLayout : ConstraintLayout
    {
        private readonly TextView _deliveryTimeTextView;
        private readonly LinearLayout _isChangedLayout;
        private readonly TextView _isChangedTextView;
        private readonly TextView _numberTextView;
        private readonly LinearLayout _statusLayout;
        private readonly TextView _statusTextView;
        private readonly TextView _priceTextView;
        private readonly OrderItemHeaderUtils _orderItemHeaderUtils = new();

        public LastOrderHeaderLayout(Context context, IAttributeSet attrs) : base(context,attrs)
        {
            // Inflation must come before the RequireView calls, since they look up children that
            // only exist after it.
            this.InflateFromLayoutAttribute(context, attrs);
            
            _statusLayout = this.RequireView<LinearLayout>(global::Lanmerio.Android.Resource.Id.statusLayout);
            _statusTextView = this.RequireView<TextView>(global::Lanmerio.Android.Resource.Id.statusTextView);
            _isChangedLayout = this.RequireView<LinearLayout>(global::Lanmerio.Android.Resource.Id.isChangedLayout);
            _isChangedTextView = this.RequireView<TextView>(global::Lanmerio.Android.Resource.Id.isChangedTextView);
            _numberTextView = this.RequireView<TextView>(global::Lanmerio.Android.Resource.Id.numberTextView);
            _priceTextView = this.RequireView<TextView>(global::Lanmerio.Android.Resource.Id.priceTextView);
            _deliveryTimeTextView = this.RequireView<TextView>(global::Lanmerio.Android.Resource.Id.deliveryTimeTextView);
        }

        /// <summary>
        /// Bind may be called again with another view model; each call overwrites every field it
        /// sets, and the change label is hidden when its text is null.
        /// </summary>
        public void Bind(LastOrderHeaderViewModel vm)
        {
            _numberTextView.Text = vm.NumberText;
            _orderItemHeaderUtils.SetupHasChangesLabel(vm.IsChangedLabelText, _isChangedLayout, _isChangedTextView);
            SetDeliveryTime(vm.DeliveryTimeText);

            _priceTextView.Text = vm.PriceText;
        }

        private void SetDeliveryTime(string? deliveryTime)
        {
            _deliveryTimeTextView.Text = deliveryTime;
        }
    }

    public class OrderItemHeaderUtils
    {
        /// <summary>
        /// Tints the status text view's own background, unlike the overload below, which tints the
        /// enclosing layout.
        /// </summary>
        public void SetupStatus(OrderItemViewModel vm, TextView statusTextView)
        {
            statusTextView.Text = vm.Status.ConvertToString();
            statusTextView.SetTextColor(vm.Status.GetTextArgb());
            statusTextView.BackgroundTintList = global::Android.Content.Res.ColorStateList.ValueOf(vm.Status.GetBackgroundArgb());
        }
        
        /// <summary>
        /// Here the text view gets the text and text color, while the background tint goes on
        /// statusLayout.
        /// </summary>
        public void SetupStatus(OrderItemHeaderVm vm, TextView statusTextView, LinearLayout statusLayout)
        {
            statusTextView.Text = vm.Status.ConvertToString();
            statusTextView.SetTextColor(vm.Status.GetTextArgb());
            statusLayout.BackgroundTintList = global::Android.Content.Res.ColorStateList.ValueOf(vm.Status.GetBackgroundArgb());
        }

        public void SetupHasChangesLabel(string? labelText, LinearLayout isChangedLayout, TextView isChangedTextView)
        {
            // Only null hides the label; an empty string keeps the layout visible with no text.
            isChangedLayout.Visibility = labelText is not null ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
            isChangedTextView.Text = labelText;
        }
        
        public void SetCreatedAt(string? text, bool createAtVisible, TextView createdAtTextView)
        {
            // Visibility comes from the flag alone, so a visible view may show null text and a
            // hidden one still receives the text.
            createdAtTextView.Visibility = createAtVisible ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
            createdAtTextView.Text = text;
        }
    }
}
