/*
 * Shows delivery pricing in a bottom-sheet dialog: a title, a delivery price line and an
 * over-price line, each with its own label. The base class creates the view model from the
 * fragment's navigation parameter using the factory passed to the constructor. OnViewCreated
 * copies every text and visibility flag from the view model once, without binding, so later
 * view-model changes do not reach the views. The close icon triggers CloseCommand, and a
 * subscription to that command dismisses the dialog; both are tied to the view lifecycle.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using System;
using System.Reactive;
using System.Reactive.Linq;
using Object = Java.Lang.Object;

namespace Lanmerio.Android.Ecom.Cart
{
    internal class DeliveryWeightFragment : BaseBottomSheetDialogFragment<DeliveryWeightViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_action_sheet_delivery_weight;

        public override int Theme => Resource.Style.Lanmerio_Dialog_NoDim;


        /// <summary>
        /// The base class calls this lambda with the fragment itself, and the parameter handed to
        /// the factory is read from the fragment's navigation arguments.
        /// </summary>
        public DeliveryWeightFragment(Func<DeliveryWeightViewModel.Parameter, DeliveryWeightViewModel> newViewModel)
            : base(f => newViewModel(f.NavParam<DeliveryWeightViewModel.Parameter>()))
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var tvTitle = view.FindViewById<TextView>(Resource.Id.dialogActionSheet_tvTitle);
            var ivClose = view.FindViewById<ImageView>(Resource.Id.dialogActionSheet_ivClose);
            var deliveryPriceText = view.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvDeliveryPriceText);
            var deliveryPrice = view.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvDeliveryPrice);
            var deliveryOverPriceText = view.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvOverPricedeliveryText);
            var deliveryOverPrice = view.FindViewById<TextView>(Resource.Id.actionSheetDelivery_weight_tvOverPricedelivery);
            tvTitle.Text = ViewModel.Title;

            deliveryPriceText.Text = ViewModel.DeliveryPriceText;
            deliveryPrice.Text = ViewModel.DeliveryPrice;
            deliveryOverPriceText.Text = ViewModel.DeliveryOverPriceText;
            deliveryOverPrice.Text = ViewModel.DeliveryOverPrice;

            // Each label and its value read the same flag, so a pair always appears or disappears
            // together.
            deliveryPriceText.Visibility = ViewModel.DeliveryPriceVisible.BoolToVisible();
            deliveryPrice.Visibility = ViewModel.DeliveryPriceVisible.BoolToVisible();
            deliveryOverPriceText.Visibility = ViewModel.DeliveryOverPriceVisible.BoolToVisible();
            deliveryOverPrice.Visibility = ViewModel.DeliveryOverPriceVisible.BoolToVisible();


            // The click only triggers the command. Closing happens in the subscription below, and
            // the binding is released with the view lifecycle owner.
            new EBind.EBinding {
                { ivClose, nameof(ivClose.Click), ViewModel.CloseCommand.Trigger }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Dismiss runs on every emission of CloseCommand, so anything else that triggers the
            // command also closes the sheet.
            ViewModel.CloseCommand.SafeSubscribe(_ =>
            {
                Dismiss();
            }, ViewLifecycleOwner);
        }
    }
}
