/*
 * Shows a bottom sheet about paying with points: it fills the title and description once from the
 * view model and routes the close icon to the view model. The sheet dismisses itself only when the
 * view model's CloseCommand fires, so closing always passes through the view model. The
 * subscription and the binding are both tied to the view lifecycle and end with the view.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Cart.ViewModels;

namespace Lanmerio.Android.Ecom.Cart
{
    internal class CheckoutPointsPaymentInformerFragment
        : BaseBottomSheetDialogFragment<CheckoutPointsPaymentInformerViewModel>
    {
        public CheckoutPointsPaymentInformerFragment(Func<CheckoutPointsPaymentInformerViewModel.Parameter, CheckoutPointsPaymentInformerViewModel> newViewModel)
            : base(thisFragment =>
                newViewModel(thisFragment.RequireNavParam<CheckoutPointsPaymentInformerViewModel.Parameter>()))
        {
        }

        public override int Theme => Resource.Style.BottomSheetDialogTheme;
        protected override int LayoutId => Resource.Layout.fragment_checkout_points_payment_informer;
        protected override bool FullScreen => false;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.FindViewById<TextView>(Resource.Id.bottomDialogTitle);
            var description = view.FindViewById<TextView>(Resource.Id.checkoutPointsPaymentInformerDescription);
            var closeButton = view.FindViewById<ImageView>(Resource.Id.btnClose);

            title.Text = ViewModel.Title;
            description.AddLinkedText(ViewModel.Description);
            
            // Subscribed on ViewLifecycleOwner, so a recreated view subscribes again and the
            // subscription for an old view ends with it.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);

            var binding = new EBind.EBinding
            {
                {closeButton, nameof(closeButton.Click), ViewModel.OnCloseClick},
            };

            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
