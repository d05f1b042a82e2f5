/*
 * Extends the upright card screen. The base class binds the barcode, card number and wallet button
 * and closes on CloseCommand. This class adds the no-connection notice and a close button on its
 * own layout.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.LoyaltyProgram.ViewModels;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// The upright card screen laid across the whole screen, with a close button; without a
    /// connection it says that points can't be spent right now.
    /// </summary>
    internal class LoyaltyCardPdf417LandscapeFragment : LoyaltyCardPdf417PortraitFragment
    {
        public LoyaltyCardPdf417LandscapeFragment(Func<LoyaltyCardQrPreviewViewModel.Parameter?, LoyaltyCardQrPreviewViewModel> newViewModel)
            : base(newViewModel)
        {
        }

        /// <summary>
        /// This layout must also hold every view the base class looks up, because the base
        /// OnViewCreated runs against it first.
        /// </summary>
        protected override int LayoutId => Resource.Layout.fr_loyalty_program_card_pdf_417_landscape;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var noInternetLayout = view.RequireView<View>(Resource.Id.layout_noInternetConnection);
            var noInternetTitle = view.RequireView<TextView>(Resource.Id.text_noInternetConnectionTitle);
            var noInternetDescription = view.RequireView<TextView>(Resource.Id.text_noInternetConnectionDescription);
            var closeButton = view.RequireView<Button>(Resource.Id.button_close);

            // Fixed texts are set once; only the notice's visibility is bound.
            noInternetTitle.Text = ViewModel.NoInternetConnectionTitle;
            noInternetDescription.Text = ViewModel.NoInternetConnectionDescription;
            closeButton.Text = ViewModel.CloseButtonText;

            // The close button only triggers CloseCommand; the dismissal itself comes from the
            // subscription made in the base OnCreate.
            new EBinding
            {
                () => noInternetLayout.Visibility == ViewModel.IsNotInternetConnectionVisible.BoolToVisible(),
                { closeButton, nameof(closeButton.Click), ViewModel.CloseCommand.Trigger },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
