/*
 * Shows the promotions from IAdminContext that are placed at the MyOffers position, as banner
 * items sorted by EndsOn with the soonest ending first. Load asks the admin context to fetch
 * promotions, and a subscription to its Promotions property rebuilds the list whenever that
 * collection changes; both paths end in UpdateOffers. A click opens either the offer's deeplink or
 * the promotion details screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Common.Models;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Home;
using Lanmerio.Common.Promotions;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels
{
    /// <summary>
    /// All personal offers (promotions placed in MyOffers); opening one marks it viewed.
    /// </summary>
    public class MyOffersViewModel : ScreenViewModel
    {
        private readonly IAdminContext _adminContext;

        private VisualState _state = VisualState.Loading;
        private IReadOnlyList<BannerItemViewModel> _offers = Array.Empty<BannerItemViewModel>();

        public MyOffersViewModel(IAdminContext adminContext)
        {
            _adminContext = adminContext;

            // The subscription lasts until the screen's CloseDisposable is disposed. It can
            // rebuild Offers whenever Promotions changes, including before Start runs.
            _adminContext
                .OnPropertyChanges(x => x.Promotions)
                .Subscribe(_ => UpdateOffers())
                .AddTo(CloseDisposable);
        }

        public string Title => "Мои предложения";
        public string EmptyText => "Персональных предложений пока нет";

        public UICommand<PromotionViewModel.Parameter> OpenPromotionDetailsCommand { get; } = new UICommand<PromotionViewModel.Parameter>();
        public UICommand<Deeplink> OpenDeeplinkCommand { get; } = new UICommand<Deeplink>();

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public IReadOnlyList<BannerItemViewModel> Offers
        {
            get => _offers;
            private set => SetProperty(ref _offers, value);
        }

        protected override string ScreenName => "loyalty_all_offers";

        public override async Task Start()
        {
            await base.Start();
            await Load();
        }

        public async Task Load()
        {
            State = VisualState.Loading;

            var result = await _adminContext.GetPromotions();
            // A failed fetch still shows content when promotions were loaded earlier. The error
            // state appears only when the fetch fails and nothing is cached.
            if (result.IsFailure && _adminContext.Promotions.Count == 0)
            {
                State = VisualState.Error;
                return;
            }

            UpdateOffers();
        }

        public void OnOfferClicked(BannerItemViewModel offer)
        {
            // The viewed id is saved before navigating, whichever route is taken.
            _adminContext.SaveViewedMyOfferId(offer.Id);

            // A deeplink set to DeeplinkType.None counts as absent, so the offer falls through to
            // its details screen.
            if (offer.Deeplink.HasValue && offer.Deeplink != DeeplinkType.None)
            {
                OpenDeeplinkCommand.Trigger(new Deeplink(offer.Deeplink.Value, offer.DeeplinkId));
                return;
            }

            OpenPromotionDetailsCommand.Trigger(new PromotionViewModel.Parameter(offer.Id));
        }

        private void UpdateOffers()
        {
            Offers = _adminContext.Promotions
                .Where(x => x.Positions.Contains(Position.MyOffers))
                .OrderBy(x => x.EndsOn)
                .Select(x => new BannerItemViewModel(x, _adminContext))
                .ToList();

            // An empty filtered list gives the Empty state even when the admin context holds
            // promotions for other positions.
            State = Offers.Count > 0 ? VisualState.Content : VisualState.Empty;
        }
    }
}
