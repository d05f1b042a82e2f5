/*
 * Shows a bottom-sheet dialog saying an order cannot be canceled, with a title and description
 * from the view model and a call-support button. Callers await Execute. Its task gets Cancel from
 * the close button, OkButtonClick from the call-support button, and Cancel when the fragment is
 * destroyed before any answer. Only the first result given to the completion source counts.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Profile.Orders;
using Android.Text;
using Android.Text.Style;
using AndroidX.Fragment.App;
using Java.Lang;

namespace Lanmerio.Android.Profile.Orders
{
    internal sealed class OrderCannotBeCanceledFragment : BaseBottomSheetDialogFragment<OrderCannotBeCanceledViewModel>
    {
        /// <summary>
        /// Created with the fragment, so Execute returns the same task however often it is called.
        /// </summary>
        private readonly TaskCompletionSource<AgreeState> _tcs =
            new TaskCompletionSource<AgreeState>();

        public OrderCannotBeCanceledFragment(Func<Fragment, OrderCannotBeCanceledViewModel> newViewModel) : base(
            newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_order_cannot_be_canceled;

        public override int Theme => Resource.Style.DialogFragmentTheme;

        public override void OnViewCreated(global::Android.Views.View view, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var screenTitleTextView = view.FindViewById<global::Android.Widget.TextView>(Resource.Id.screenTitleTextView);
            var descriptionTextView = view.FindViewById<global::Android.Widget.TextView>(Resource.Id.descriptionTextView);
            var closeButton = view.FindViewById<global::Android.Views.View>(Resource.Id.closeButton);
            var callSupportButton = view.FindViewById<global::Android.Widget.Button>(Resource.Id.callSupportButton);

            screenTitleTextView.Text = ViewModel.ScreenTitle;
            descriptionTextView.Text = ViewModel.DescriptionText;

            callSupportButton.SetText(GetCallSupportButtonText(), global::Android.Widget.TextView.BufferType.Spannable);

            new EBind.EBinding()
                .Add(closeButton, nameof(closeButton.Click),
                    () => OnAnswer(AgreeState.Cancel))
                .Add(callSupportButton, nameof(callSupportButton.Click),
                    () => OnAnswer(AgreeState.OkButtonClick))
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        private ICharSequence GetCallSupportButtonText()
        {
            const string iconPlaceholder = "$";
            // The one-character placeholder is what the image span draws over, and the four spaces
            // separate the phone icon from the label.
            var text = new SpannableString(iconPlaceholder + "    " + ViewModel.CallSupportButtonText);
            
            // The span covers [0, 1), the placeholder only, and with exclusive ends it does not
            // spread to text added next to it.
            text.SetSpan(new ImageSpan(Context, Resource.Drawable.ic_phone_red), 0, iconPlaceholder.Length,
                SpanTypes.ExclusiveExclusive);
            
            return text;
        }
        
        public Task<AgreeState> Execute() => _tcs.Task;

        public override void OnDestroy()
        {
            base.OnDestroy();

            // If OnAnswer already set a result, this call has no effect and the user's answer is
            // kept.
            _tcs.TrySetResult(AgreeState.Cancel);
        }

        private void OnAnswer(AgreeState result)
        {
            // The result is set before Dismiss, so the chosen answer wins over the Cancel set in
            // OnDestroy.
            _tcs.TrySetResult(result);
            Dismiss();
        }
    }
}
