/*
 * Shows one extra promotion as a dialog. The view model is built from the navigation parameter in
 * the fragment's arguments, the banner image is loaded from its URL, and taps on the image or the
 * close icon go to the view model's OpenPromo and Close. The dialog dismisses itself when the view
 * model's close-promo command emits. The click binding and that subscription both end with the
 * view lifecycle.
 */
using Android.Animation;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Promotions.ExtraPromotions;
using System;
using System.Reactive;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Lanmerio.Android.Catalog;
using Lanmerio.Common;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Java.Interop;
using Xamarin.Essentials;

namespace Lanmerio.Android.Promotions.ExtraPromotions
{
    internal class ExtraPromotionFragment : BaseDialogFragment<ExtraPromotionViewModel>
    {
        /// <summary>
        /// RequireNavParam reads the parameter the caller put in Arguments, so Arguments must carry
        /// an ExtraPromotionViewModel.Parameter by the time the view model is built.
        /// </summary>
        public ExtraPromotionFragment(Func<ExtraPromotionViewModel.Parameter, ExtraPromotionViewModel> newViewModel) : base(thisFragment => newViewModel(thisFragment.RequireNavParam<ExtraPromotionViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.dialog_banner;

        public override int Theme => Resource.Style.ExtraPromotionDialog;
        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
             
            var image = view.FindViewById<ImageView>(Resource.Id.imageView_banner)!;
            var imageViewClose = view.FindViewById<ImageView>(Resource.Id.imageView_close)!;
            
            // The image is fetched with downsampling from the view model's URL, before the click
            // handlers are attached.
            image.FromUrlDownsample(ViewModel.ImageUrl);

            var binding = new EBind.EBinding
            {
                { image, nameof(View.Click), ViewModel.OpenPromo },
                { imageViewClose, nameof(View.Click), ViewModel.Close},
            };
            
            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);
            
            ViewModel.OnClosePromoScreenCommand.SafeSubscribe(_ =>
            {
                Dismiss();
            }, ViewLifecycleOwner);

        }

        public override Dialog OnCreateDialog(Bundle? savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // LayoutNoLimits lets the dialog window lay out beyond the usual screen limits instead
            // of being kept inside them.
            dialog.Window?.AddFlags(WindowManagerFlags.LayoutNoLimits);
            return dialog;
        }
    }
}
