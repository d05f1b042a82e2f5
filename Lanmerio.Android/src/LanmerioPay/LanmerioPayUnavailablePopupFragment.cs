/*
 * The caller shows the sheet and awaits Closed. The button click goes to the view model's Close,
 * whose CloseCommand dismisses the sheet, and OnDestroy then completes Closed.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LanmerioPay.ViewModels;

namespace Lanmerio.Android.LanmerioPay
{
    /// <summary>
    /// Bottom sheet telling the user the pay service's account is no longer available; the caller
    /// awaits Closed, which ends when the user acknowledges it or the sheet goes away otherwise.
    /// </summary>
    internal sealed class LanmerioPayUnavailablePopupFragment : BaseBottomSheetDialogFragment<LanmerioPayUnavailableViewModel>
    {
        /// <summary>
        /// Completed only in OnDestroy; its bool result is never read, since callers see it through
        /// the non-generic Closed task.
        /// </summary>
        private readonly TaskCompletionSource<bool> _closed = new TaskCompletionSource<bool>();

        public LanmerioPayUnavailablePopupFragment(Func<Fragment, LanmerioPayUnavailableViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_lanmerio_pay_unavailable;

        public override int Theme => Resource.Style.DialogFragmentTheme;

        public Task Closed => _closed.Task;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.RequireView<TextView>(Resource.Id.lanmerioPayUnavailableTitle);
            var button = view.RequireView<Button>(Resource.Id.lanmerioPayUnavailableButton);
            title.Text = ViewModel.Title;
            button.Text = ViewModel.ButtonName;

            new EBinding
            {
                { button, nameof(button.Click), ViewModel.Close },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
            // Tied to the view lifecycle, so the dismissal only reacts while the sheet's view
            // exists.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // TrySetResult rather than SetResult, so a second completion attempt cannot throw;
            // every way the sheet is destroyed ends up here, not just the button.
            _closed.TrySetResult(true);
        }
    }
}
