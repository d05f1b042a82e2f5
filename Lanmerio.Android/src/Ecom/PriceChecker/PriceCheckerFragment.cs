using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Catalog;
using Lanmerio.Common.Ecom.PriceChecker;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Com.Google.Zxing;
using EBind;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    /// <summary>
    /// The price checker screen, opened from home and by its deeplink over the whole activity: the
    /// camera reads product barcodes; a product found opens its details over this screen, a code
    /// the store does not know shows its message, after which the camera reads again.
    /// </summary>
    [ScannerFragment]
    internal class PriceCheckerFragment : BaseScannerFragment<PriceCheckerViewModel>
    {
        public PriceCheckerFragment(Func<PriceCheckerViewModel> newViewModel) : base(f => newViewModel())
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_price_checker;

        protected override BarcodeFormat[] Formats => new[] { BarcodeFormat.Ean8, BarcodeFormat.Ean13 };

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            new EBinding
            {
                () => HeaderTextView.Text == ViewModel.Title,
                () => SubHeaderTextView.Text == ViewModel.Hint,
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.OpenProductCommand.SafeSubscribe(
                p => NavigateTo<ProductDetailsFragment, ProductDetailsViewModel.Parameter>(p, true), ViewLifecycleOwner);
            ViewModel.ShowMessageCommand.SafeSubscribe(ShowAlert, ViewLifecycleOwner);
        }
    }
}
