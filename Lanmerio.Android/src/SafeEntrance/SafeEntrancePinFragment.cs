/*
 * Connects a PinEntryView to the view model that checks or stores the safe-entrance PIN. The
 * fragment registers itself as the entry view's result listener and passes each finished PIN to
 * ViewModel.OnPinEntered. The view model answers through two commands: ResetPinCommand clears the
 * entry, and FinishedCommand ends the page. The view model is built from a navigation parameter
 * that must be present.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls.PinEntryView;
using Lanmerio.Common.SafeEntrance.ViewModels;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// The safe entrance's PIN, set or entered; once done the flow goes on, or, opened from the
    /// profile's setting, the page closes.
    /// </summary>
    internal class SafeEntrancePinFragment : BaseFragment<SafeEntrancePinViewModel>, IOnPinEnteringResultListener
    {
        /// <summary>
        /// Null until OnViewCreated finds the view, so anything that uses it must allow for no view
        /// yet.
        /// </summary>
        private PinEntryView? _pinInput;

        protected override int LayoutId => Resource.Layout.fragment_safe_entrance_pin;

        /// <summary>
        /// RequireNavParam is read from the fragment when the base builds the view model, so
        /// opening this page without a SafeEntrancePinViewModel.Parameter fails there.
        /// </summary>
        public SafeEntrancePinFragment(Func<SafeEntrancePinViewModel.Parameter, SafeEntrancePinViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.RequireNavParam<SafeEntrancePinViewModel.Parameter>()))
        {
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel.FinishedCommand.SafeSubscribe(_ => OnFinished(), this);
            // The subscription lives with the fragment while the view may not exist yet; the
            // null-conditional call then skips the reset instead of throwing.
            ViewModel.ResetPinCommand.SafeSubscribe(_ => _pinInput?.Reset(), this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.safeEntrancePin_title);
            var message = view.FindViewById<TextView>(Resource.Id.safeEntrancePin_message);
            var error = view.FindViewById<TextView>(Resource.Id.safeEntrancePin_error);
            _pinInput = view.FindViewById<PinEntryView>(Resource.Id.safeEntrancePin_input);
            // Without this listener the entered PIN would never reach the view model.
            _pinInput.ResultListener = this;

            new EBind.EBinding
            {
                () => title.Text == ViewModel.Title,
                () => message.Text == ViewModel.Message,
                () => error.Text == ViewModel.ErrorText,
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        void IOnPinEnteringResultListener.OnResult(string result) => ViewModel.OnPinEntered(result);

        private void OnFinished()
        {
            // Inside the safe-entrance flow the activity moves on; otherwise, as when opened from
            // a profile setting, only this page is popped.
            if (Activity is ISafeEntranceFlowHandler flow)
                flow.Handle();
            else
                ParentFragmentManager.PopBackStack();
        }
    }
}
