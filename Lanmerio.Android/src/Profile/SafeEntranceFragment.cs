/*
 * Shows the safe entrance screen. Fixed texts are set once when the view is made, the switch and
 * the biometry note follow the view model through bindings, and flipping the switch hands the new
 * state to the view model's async handler. Opening the PIN screen is driven by a view model
 * command that is subscribed for the fragment's whole life rather than the view's.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.SafeEntrance;
using Lanmerio.Common.SafeEntrance.ViewModels;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lanmerio.Android.Profile
{
    /// <summary>
    /// The safe entrance setting from the profile: a switch that turns the check on entry on (a
    /// PIN set on SafeEntrancePinFragment, or the biometric check) or off, and a note when the
    /// device has no biometry set up.
    /// </summary>
    internal class SafeEntranceFragment : BaseToolbarFragment<SafeEntranceViewModel>
    {
        public SafeEntranceFragment(Func<Fragment, SafeEntranceViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_safe_entrance;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // OnCreate runs once per fragment instance, while OnViewCreated can run again whenever
            // the view is rebuilt, so subscribing here keeps a single handler.
            ViewModel.OpenSetPinCommand.SafeSubscribe(NavigateTo<SafeEntrancePinFragment, SafeEntrancePinViewModel.Parameter>, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var switchLabel = view.RequireView<TextView>(Resource.Id.safe_entrance_switch_label);
            var safeEntranceSwitch = view.RequireView<Switch>(Resource.Id.safe_entrance_switch);
            var unavailableText = view.RequireView<TextView>(Resource.Id.safe_entrance_biometry_unavailable_text);

            ToolbarTitle = ViewModel.Title;
            switchLabel.Text = ViewModel.SwitchText;
            unavailableText.Text = ViewModel.BiometryUnavailableText;

            new EBinding
            {
                () => safeEntranceSwitch.Checked == ViewModel.IsSafeEntranceEnabled,
                () => unavailableText.Visibility == (!ViewModel.IsBiometryAvailable).BoolToVisible(),
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The new checked state goes to OnSafeEntranceSwitched, whose task runs through
            // RunTask; the subscription ends with the view.
            safeEntranceSwitch.Checked((sender, args) => ViewModel.RunTask(ViewModel.OnSafeEntranceSwitched(args.IsChecked)))
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
