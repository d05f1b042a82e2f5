/*
 * Builds the gift card screen. Once the view exists, it copies fixed texts from the view model
 * into the toolbar, labels, buttons and three navigation cells, then wires each control to a
 * command. Clicks do not navigate directly: EBinding forwards each click to a command's Trigger,
 * and the command's emission, received through SafeSubscribe, performs the navigation. Both the
 * subscriptions and the bindings are tied to ViewLifecycleOwner, so they end with the view rather
 * than the fragment and are set up again on each OnViewCreated.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Controls;
using Lanmerio.Android.DynamicFeedback;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.InfoPages;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.Profile.GiftCards;
using EBind;
using System;

namespace Lanmerio.Android.Profile.GiftCards
{
    class GiftCardsFragment : BaseToolbarFragment<GiftCardsViewModel>
    {
        public GiftCardsFragment(Func<AndroidX.Fragment.App.Fragment, GiftCardsViewModel>? newViewModel) : base(newViewModel) { }

        protected override int LayoutId => Resource.Layout.gift_cards_fragment;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var giftCartTitleTextView = view.RequireView<TextView>(Resource.Id.giftCardTitleTextView);
            var giftCardDescriptionTextView = view.RequireView<TextView>(Resource.Id.giftCardDescriptionTextView);
            var buyGiftButtonButton = view.RequireView<Button>(Resource.Id.buyGiftButtonButton);
            var checkBalanceButton = view.RequireView<Button>(Resource.Id.checkBalanceButton);
            var giftSumRangeTextView = view.RequireView<TextView>(Resource.Id.giftSumRangeTextView);
            var giftCardPlasticDescriptionTextView = view.RequireView<TextView>(Resource.Id.giftCardPlasticDescriptionTextView);

            var giftCardRulesCell = view.RequireView<NavigationCellView>(Resource.Id.giftCardRulesCell);
            var faqCell = view.RequireView<NavigationCellView>(Resource.Id.faqCell);
            var feedbackCell = view.RequireView<NavigationCellView>(Resource.Id.feedbackCell);

            // These texts are assigned once here and are not bound, so later changes to these view
            // model values are not shown until the view is created again.
            ToolbarTitle = ViewModel.Title;
            giftCartTitleTextView.Text = ViewModel.GiftCardTitle;
            giftCardDescriptionTextView.Text = ViewModel.GiftCardDescription;
            buyGiftButtonButton.Text = ViewModel.BuyButtonText;
            checkBalanceButton.Text = ViewModel.CheckBalanceButtonText;
            giftSumRangeTextView.Text = ViewModel.GiftCardSumRangeText;
            giftCardPlasticDescriptionTextView.Text = ViewModel.GiftCardPlasticDescription;
            giftCardRulesCell.Text = ViewModel.GiftCardRulesText;
            faqCell.Text = ViewModel.FAQText;
            feedbackCell.Text = ViewModel.FeedbackText;

            // Each command emits a navigation parameter that goes straight to NavigateTo. FAQ and
            // rules both open InfoPageFragment and differ only in the parameter their command
            // produces.
            ViewModel.OpenDynamicFeedbackCommand.SafeSubscribe(NavigateTo<DynamicFeedbackFragment, DynamicFeedbackViewModel.Parameter>, ViewLifecycleOwner);
            ViewModel.OpenGiftCardFAQCommand.SafeSubscribe(NavigateTo<InfoPageFragment, InfoPageViewModel.Parameter>, ViewLifecycleOwner);
            // The balance command's payload is discarded, and the balance screen is shown without
            // a parameter.
            ViewModel.OpenGiftCardBalanceCommand.SafeSubscribe(_ => Show<GiftCardBalanceFragment>(), ViewLifecycleOwner);
            ViewModel.OpenGiftCardRulesCommand.SafeSubscribe(NavigateTo<InfoPageFragment, InfoPageViewModel.Parameter>, ViewLifecycleOwner);
            ViewModel.OpenGiftCardShopCommand.SafeSubscribe(NavigateTo<Common.WebFragment, Lanmerio.Common.Common.WebViewModel.Parameter>, ViewLifecycleOwner);

            // Buy opens the shop web page, check balance opens the balance screen, and the three
            // cells open feedback, FAQ and rules. Disposing on view destroy detaches all these
            // click handlers.
            new EBinding()
                .Add(buyGiftButtonButton, nameof(buyGiftButtonButton.Click), ViewModel.OpenGiftCardShopCommand.Trigger)
                .Add(checkBalanceButton, nameof(checkBalanceButton.Click), ViewModel.OpenGiftCardBalanceCommand.Trigger)
                .Add(feedbackCell, nameof(feedbackCell.Click), ViewModel.OpenDynamicFeedbackCommand.Trigger)
                .Add(faqCell, nameof(faqCell.Click), ViewModel.OpenGiftCardFAQCommand.Trigger)
                .Add(giftCardRulesCell, nameof(giftCardRulesCell.Click), ViewModel.OpenGiftCardRulesCommand.Trigger)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);
        }
    }
}
