/*
 * Shows a bottom sheet asking whether to cancel an order and reports the answer through a task. A
 * caller takes the task from Execute and awaits it. A button press completes it with Yes, No or
 * Cancel and dismisses the sheet; if the fragment is destroyed first, the task completes with No.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Profile.Orders;
using EBind;
using System;
using System.Threading.Tasks;

namespace Lanmerio.Android.Profile.Orders
{
    sealed class AskDoYouWantToCancelOrderFragment : BaseBottomSheetDialogFragment<AskDoYouWantToCancelOrderViewModel>
    {
        /// <summary>
        /// Completed at most once, because TrySetResult ignores later calls, so the No set in
        /// OnDestroy after a button press does not replace the chosen answer.
        /// </summary>
        readonly TaskCompletionSource<AgreeState> _tcs = new TaskCompletionSource<AgreeState>();

        public AskDoYouWantToCancelOrderFragment(Func<AskDoYouWantToCancelOrderViewModel> newViewModel)
            : base(_ => newViewModel())
        {
        }

        protected override int LayoutId => Resource.Layout.ask_do_you_want_to_cancel_order_fragment;
        public override int Theme => Resource.Style.Widget_Lanmerio_BottomSheetDialogTheme;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var dialogTitleTextView = view.FindViewById<TextView>(Resource.Id.dialogTitleTextView);
            var closeButton = view.FindViewById<View>(Resource.Id.closeButton);
            var declineButton = view.FindViewById<Button>(Resource.Id.declineButton);
            var approveButton = view.FindViewById<Button>(Resource.Id.approveButton);

            dialogTitleTextView.Text = ViewModel.ScreenTitle;
            declineButton.Text = ViewModel.CancelButtonText;
            approveButton.Text = ViewModel.ProceedButtonText;

            // The close button answers No while the decline button answers Cancel, so a caller
            // sees different results for the two.
            new EBinding()
                .Add(closeButton, nameof(closeButton.Click), () => { OnAnswer(AgreeState.No); })
                .Add(approveButton, nameof(approveButton.Click), () => { OnAnswer(AgreeState.Yes); })
                .Add(declineButton, nameof(declineButton.Click), () => { OnAnswer(AgreeState.Cancel); })
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        public Task<AgreeState> Execute()
        {
            return _tcs.Task;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _tcs.TrySetResult(AgreeState.No);
        }

        /// <summary>
        /// The result is set before Dismiss because dismissing leads to OnDestroy, which would
        /// otherwise complete the task with No.
        /// </summary>
        void OnAnswer(AgreeState result)
        {
            _tcs.TrySetResult(result);
            Dismiss();
        }
    }
}
