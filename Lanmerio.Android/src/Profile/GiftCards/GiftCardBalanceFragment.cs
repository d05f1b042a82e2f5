/*
 * Lets the user check a gift card. The number and PIN flow from the fields into the view model,
 * while the balance, the error and the button state flow back to the views. The check runs as an
 * unawaited task.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.GiftCards;

namespace Lanmerio.Android.Profile.GiftCards
{
    /// <summary>
    /// The gift card balance dialog: the card's number and PIN, checked by the server; the balance
    /// or the server's reason is shown, and the close button dismisses it.
    /// </summary>
    internal class GiftCardBalanceFragment : BaseDialogFragment<GiftCardBalanceViewModel>
    {
        public GiftCardBalanceFragment(Func<AndroidX.Fragment.App.Fragment, GiftCardBalanceViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.gift_card_balance_fragment;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var number = view.RequireView<EditText>(Resource.Id.giftCardNumberEditText);
            var pin = view.RequireView<EditText>(Resource.Id.giftCardPinEditText);
            var checkButton = view.RequireView<Button>(Resource.Id.giftCardCheckButton);
            var balance = view.RequireView<TextView>(Resource.Id.giftCardBalanceTextView);
            var error = view.RequireView<TextView>(Resource.Id.giftCardErrorTextView);
            var closeButton = view.RequireView<View>(Resource.Id.giftCardBalanceCloseButton);

            new EBind.EBinding
            {
                // The flag applies to the entries after it: typed text only goes to the view
                // model, never back to the fields.
                EBind.EqualityFlag.OneWayToSource,
                () => number.Text == ViewModel.Number,
                () => pin.Text == ViewModel.Pin,
                EBind.EqualityFlag.OneWay,
                () => balance.Text == ViewModel.Balance,
                () => error.Text == ViewModel.Error,
                () => checkButton.Enabled == !ViewModel.InProgress,
                { checkButton, nameof(View.Click), () => ViewModel.CheckBalance().SafeFireAndForget() },
                { closeButton, nameof(View.Click), Dismiss },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
