/*
 * Shows the offer to protect the safe entrance and sends each of its two answers on. OnCreate
 * subscribes, once per fragment, to the view model's commands. The set-PIN command navigates to
 * SafeEntrancePinFragment with the parameter the command carries. The skip command hands control
 * to the hosting activity when it implements ISafeEntranceFlowHandler. OnViewCreated binds the
 * four texts to the view model and routes both button clicks to it, so the screen only ever
 * reaches the commands through the view model.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.SafeEntrance.ViewModels;
using Google.Android.Material.Button;

namespace Lanmerio.Android.SafeEntrance
{
    /// <summary>
    /// The offer to turn on the safe entrance: "set a PIN" opens the PIN page; "not now" goes on
    /// with the flow.
    /// </summary>
    internal class SafeEntranceAskForDeviceSecurityFragment : BaseFragment<SafeEntranceAskForDeviceSecurityViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_safe_entrance_ask;

        /// <summary>
        /// The base takes a factory of the fragment; this one ignores the fragment because the view
        /// model needs no navigation parameter.
        /// </summary>
        public SafeEntranceAskForDeviceSecurityFragment(Func<SafeEntranceAskForDeviceSecurityViewModel> newViewModel)
            : base(_ => newViewModel())
        {
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // These subscriptions are tied to the fragment (this), not to the view lifecycle, so
            // they are made once and outlive view recreation.
            ViewModel.OpenSetPinCommand.SafeSubscribe(NavigateTo<SafeEntrancePinFragment, SafeEntrancePinViewModel.Parameter>, this);
            // When the activity is not an ISafeEntranceFlowHandler, skipping does nothing.
            ViewModel.SkipCommand.SafeSubscribe(_ => (Activity as ISafeEntranceFlowHandler)?.Handle(), this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.safeEntranceAsk_title);
            var message = view.FindViewById<TextView>(Resource.Id.safeEntranceAsk_message);
            var setPinButton = view.FindViewById<MaterialButton>(Resource.Id.safeEntranceAsk_setPinButton);
            var skipButton = view.FindViewById<MaterialButton>(Resource.Id.safeEntranceAsk_skipButton);

            // The bindings are disposed when the view is destroyed, so a recreated view binds
            // afresh without leaking the old one.
            new EBind.EBinding
            {
                () => title.Text == ViewModel.Title,
                () => message.Text == ViewModel.Message,
                () => setPinButton.Text == ViewModel.SetPinButtonTitle,
                () => skipButton.Text == ViewModel.SkipButtonTitle,
                { setPinButton, nameof(setPinButton.Click), ViewModel.OnSetPinClicked },
                { skipButton, nameof(skipButton.Click), ViewModel.OnSkipClicked },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
