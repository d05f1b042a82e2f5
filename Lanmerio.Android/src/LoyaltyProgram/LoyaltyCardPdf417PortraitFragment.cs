/*
 * The view model is built from the navigation parameter when the fragment needs it. OnCreate turns
 * CloseCommand into a dismissal, and OnViewCreated binds the barcode image, card number and wallet
 * button to the view model.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using Xamarin.Interfaces.Android.Extensions;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// The loyalty card's barcode, upright, shown at the till, with saving it to the wallet when
    /// the wallet allows it.
    /// </summary>
    internal class LoyaltyCardPdf417PortraitFragment : BaseBottomSheetDialogFragment<LoyaltyCardQrPreviewViewModel>
    {
        /// <summary>
        /// Adapts the parameter-based factory to the base class's fragment-based one by reading the
        /// navigation parameter from this fragment; the parameter may be absent and is then passed
        /// on as null.
        /// </summary>
        public LoyaltyCardPdf417PortraitFragment(Func<LoyaltyCardQrPreviewViewModel.Parameter?, LoyaltyCardQrPreviewViewModel> newViewModel)
            : base(thisFragment => newViewModel(thisFragment.NavParam<LoyaltyCardQrPreviewViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fr_loyalty_program_card_pdf_417_portrait;

        /// <summary>
        /// Shown full screen instead of as a partial sheet.
        /// </summary>
        protected override bool FullScreen => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var barcode = view.RequireView<ImageView>(Resource.Id.image_loyaltyCard);
            var description = view.RequireView<TextView>(Resource.Id.tv_cardDescription);
            var saveToWallet = view.RequireView(Resource.Id.button_saveToWallet);

            // The barcode is redrawn whenever QrCode changes, and the wallet button both follows
            // SaveToWalletEnabled and triggers SaveToWalletCommand on click.
            new EBinding
            {
                () => barcode.SetPDF417Code(ViewModel.QrCode),
                () => description.Text == ViewModel.CardNumber,
                () => saveToWallet.SetVisibility(ViewModel.SaveToWalletEnabled),
                { saveToWallet, nameof(View.Click), ViewModel.SaveToWalletCommand.Trigger },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
