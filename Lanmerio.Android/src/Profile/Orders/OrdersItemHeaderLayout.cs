/*
 * A header view for one order, showing its number, status, a changed label and its creation date.
 * The constructor takes XML attributes, inflates the content named by them, and finds each child
 * view once; RequireView is used for every lookup. Bind sets the number text itself and hands the
 * rest to an OrderItemHeaderUtils instance.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.Orders;

namespace Lanmerio.Android.Profile.Orders
{
    public class OrdersItemHeaderLayout : ConstraintLayout
    {
        private readonly OrderItemHeaderUtils _orderItemHeaderUtils = new OrderItemHeaderUtils();
        private readonly TextView _createdAtTextView;
        private readonly LinearLayout _isChangedLayout;
        private readonly TextView _isChangedTextView;
        private readonly TextView _numberTextView;
        private readonly LinearLayout _statusLayout;
        private readonly TextView _statusTextView;

        public OrdersItemHeaderLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Must run before the RequireView calls, because the child views exist only after
            // inflation.
            this.InflateFromLayoutAttribute(context, attrs);

            _statusLayout = this.RequireView<LinearLayout>(Resource.Id.statusLayout);
            _statusTextView = this.RequireView<TextView>(Resource.Id.statusTextView);
            _isChangedLayout = this.RequireView<LinearLayout>(Resource.Id.isChangedLayout);
            _isChangedTextView = this.RequireView<TextView>(Resource.Id.isChangedTextView);
            _numberTextView = this.RequireView<TextView>(Resource.Id.numberTextView);
            _createdAtTextView = this.RequireView<TextView>(Resource.Id.createdAtTextView);
        }

        /// <summary>
        /// createdAtVisible is passed to SetCreatedAt together with the date text. The row adapter
        /// in this document leaves it at true.
        /// </summary>
        public void Bind(OrderItemHeaderVm vm, bool createdAtVisible = true)
        {
            _numberTextView.Text = vm.NumberText;
            _orderItemHeaderUtils.SetupStatus(vm, _statusTextView, _statusLayout);
            _orderItemHeaderUtils.SetupHasChangesLabel(vm.IsChangedLabelText, _isChangedLayout, _isChangedTextView);
            _orderItemHeaderUtils.SetCreatedAt(vm.CreatedAtString, createdAtVisible, _createdAtTextView);
        }
    }
}
