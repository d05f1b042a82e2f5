using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Lanmerio.Android.Extensions;

namespace Lanmerio.Android.Profile.GiftCards
{
    /// <summary>
    /// The gift card balance dialog. It has no view model: a plain dialog whose close button
    /// dismisses it.
    /// </summary>
    internal class GiftCardBalanceFragment : DialogFragment
    {
        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) =>
            inflater.Inflate(Resource.Layout.gift_card_balance_fragment, container, false);

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var closeButton = view.RequireView<View>(Resource.Id.giftCardBalanceCloseButton);
            closeButton.Click += (_, _) => Dismiss();
        }
    }
}
