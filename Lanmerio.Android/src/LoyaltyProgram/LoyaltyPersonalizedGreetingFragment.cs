/*
 * Shows a rounded bottom sheet with a greeting rendered from HTML and a continue button that
 * closes it. The base class builds the view model from the factory passed in. The text follows
 * ViewModel.TextHtml through a binding, and the view model is told when the fragment is destroyed.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Text;
using Lanmerio.Android.Extensions;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using EBind;
using Google.Android.Material.BottomSheet;

namespace Lanmerio.Android.LoyaltyProgram
{
    internal class LoyaltyPersonalizedGreetingFragment : BaseBottomSheetDialogFragment<LoyaltyPersonalizedGreetingViewModel>
    {
        /// <summary>
        /// Only forwards the view model factory; the sheet needs no other services.
        /// </summary>
        public LoyaltyPersonalizedGreetingFragment(Func<Fragment, LoyaltyPersonalizedGreetingViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_loyalty_personalized_greeting;

        public override int Theme => Resource.Style.RoundedBottomSheetDialog;

        /// <summary>
        /// The greeting's text (HTML) and the button that closes it.
        /// </summary>
        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var text = view.RequireView<TextView>(Resource.Id.greetingText);
            var continueButton = view.RequireView<Button>(Resource.Id.continueButton);
            continueButton.Text = ViewModel.ContinueButtonText;

            // Legacy mode puts blank lines between block elements such as paragraphs.
            new EBinding
            {
                () => text.TextFormatted == HtmlCompat.FromHtml(ViewModel.TextHtml, HtmlCompat.FromHtmlModeLegacy),
                { continueButton, nameof(continueButton.Click), Dismiss },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// The view model is told on destroy, so OnClose runs whichever way the greeting sheet was
        /// closed.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            // This also runs when the fragment is destroyed for a configuration change, not only
            // when the user closes the sheet.
            ViewModel.OnClose();
        }
    }
}
