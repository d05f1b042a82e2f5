/*
 * Offers come from the view model's Offers list: each change rebuilds the list adapter over a
 * copy, and clicking a cell hands the offer to OnOfferClicked. The view model answers through two
 * commands subscribed in OnCreate, one opening the promotion screen and one resolving a deeplink.
 * State chooses between list, progress, empty text and error view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Deeplinks;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Promotions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Home;
using Lanmerio.Common.LoyaltyProgram.ViewModels;
using Lanmerio.Common.Promotions;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lanmerio.Android.LoyaltyProgram
{
    /// <summary>
    /// The user's personal offers, soonest ending first; an offer opens its deeplink or its
    /// promotion, and a new one carries the unread marker until it is opened.
    /// </summary>
    internal class MyOffersFragment : BaseToolbarFragment<MyOffersViewModel>
    {
        private readonly IDeeplinkManager _deeplinkManager;

        /// <summary>
        /// Kept in a field because SetupOffersList runs from the binding; it is set in
        /// OnViewCreated before the binding is created, which the null-forgiving use relies on.
        /// </summary>
        private RecyclerView? _offersList;

        public MyOffersFragment(Func<Fragment, MyOffersViewModel> newViewModel, IDeeplinkManager deeplinkManager)
            : base(newViewModel)
        {
            _deeplinkManager = deeplinkManager;
        }

        protected override int LayoutId => Resource.Layout.fragment_my_offers;

        protected override bool HasNavigationButton() => true;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ViewModel.OpenPromotionDetailsCommand.SafeSubscribe(OpenPromotion, this);
            // Resolution runs as a task handed to the view model's RunTask, with this fragment
            // passed to the manager.
            ViewModel.OpenDeeplinkCommand.SafeSubscribe((Deeplink link) => { ViewModel.RunTask(_deeplinkManager.ResolveDeeplink(this, link)); }, this);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _offersList = view.RequireView<RecyclerView>(Resource.Id.my_offers_list);
            var progressView = view.RequireView<View>(Resource.Id.my_offers_progress);
            var emptyText = view.RequireView<TextView>(Resource.Id.my_offers_empty_text);
            var errorView = view.RequireView<View>(Resource.Id.my_offers_error_layout);
            var retryButton = view.RequireView<Button>(Resource.Id.retry_button);

            ToolbarTitle = ViewModel.Title;
            emptyText.Text = ViewModel.EmptyText;
            _offersList.SetLayoutManager(new LinearLayoutManager(Context));

            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Content, _offersList },
                { VisualState.Loading, progressView },
                { VisualState.Empty, emptyText },
                { VisualState.Error, errorView },
            };

            // SetupOffersList reruns whenever Offers changes; retry starts Load through RunTask
            // rather than awaiting it here.
            new EBinding
            {
                () => visibilitySwitch.SwitchState(ViewModel.State),
                () => SetupOffersList(ViewModel.Offers),
                { retryButton, nameof(retryButton.Click), () => ViewModel.RunTask(ViewModel.Load()) },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// A new adapter over a ToList snapshot is set on every call, so the list shows the offers
        /// as they were when Offers last changed; changes inside the same list instance are not
        /// picked up.
        /// </summary>
        private void SetupOffersList(IReadOnlyList<BannerItemViewModel> offers)
        {
            _offersList!.SetAdapter(new ObservableRecyclerAdapter<BannerItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.promotion_carousel_page,
                DataSource = offers.ToList(),
                BindViewHolderDelegate = OnBindOffer,
                ClickCallback = (holder, offer, position) => ViewModel.OnOfferClicked(offer),
            });
        }

        /// <summary>
        /// Fills a recycled banner cell; the marker's binding goes into the per-bind disposable
        /// rather than the view's lifecycle, so it belongs to the offer currently in this cell.
        /// </summary>
        private static void OnBindOffer(CachingViewHolder holder, BannerItemViewModel offer, int position, CompositeDisposable disposable)
        {
            holder.RequireCachedView<ImageView>(Resource.Id.imageView).FromUrl(offer.ImageUrl);
            holder.RequireCachedView<TextView>(Resource.Id.promotion_carousel_page_collection_view_title).Text = offer.Name;
            holder.RequireCachedView<TextView>(Resource.Id.promotion_carousel_page_collection_view_date).Text = offer.TimePeriod;

            // The unread marker of the banner cell, shown until the offer is opened.
            var indicator = holder.RequireCachedView<View>(Resource.Id.loyalty_tab_fragment_offers_counter);
            // Re-evaluated when IsViewed changes, so opening an offer hides its marker without
            // rebuilding the list.
            new EBinding
            {
                () => indicator.Visibility == Converter.BoolToVisible(!offer.IsViewed),
            }.AddTo(disposable);
        }

        private void OpenPromotion(PromotionViewModel.Parameter parameter)
        {
            // Passes add: true to NavigateTo, as the other detail screens reached from these lists
            // do.
            NavigateTo<PromotionFragment, PromotionViewModel.Parameter>(parameter, add: true);
        }
    }
}
