/*
 * Searches and lists shops. The search field is bound to SearchQuery, and every new
 * SearchProductResults list replaces the adapter's data. A visibility switch shows exactly one of
 * the list, the loading view or the not-found view, following SearchState. A tapped row goes to
 * ViewModel.NavigateToDetails, and the view model answers on NavigateNextCommand, which this
 * fragment turns into navigation to StoreDetailsFragment. Each row's route button calls its item's
 * BuildRoute. The item's BuildRouteCommand then emits a location that RouteLauncher opens in an
 * external maps app.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.Profile.Stores;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Stores;
using EBind;

namespace Lanmerio.Android
{
    /// <summary>
    /// The shops, found by name or address as the user types (three characters at least), nearest
    /// first when the position is known. A shop opens its details; its route button opens a maps app.
    /// </summary>
    internal class StoresFragment : BaseToolbarFragment<StoresSearchViewModel>
    {
        /// <summary>
        /// The factory ignores the fragment; the search screen takes no navigation parameter.
        /// </summary>
        public StoresFragment(Func<StoresSearchViewModel> newViewModel) : base(f => newViewModel())
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_stores;

        /// <summary>
        /// Asks the toolbar base to show its navigation button.
        /// </summary>
        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var searchInput = view.RequireView<EditText>(Resource.Id.searchInput);
            var searchIcon = view.RequireView(Resource.Id.searchIcon);
            var storesView = view.RequireView<RecyclerView>(Resource.Id.storesRecyclerView);
            var loadingView = view.RequireView(Resource.Id.loadingView);
            var notFoundView = view.RequireView(Resource.Id.notFoundView);
            var notFoundTitle = view.RequireView<TextView>(Resource.Id.notFoundTitleTextView);
            var notFoundSubtitle = view.RequireView<TextView>(Resource.Id.notFoundSubtitleTextView);

            // The hint, length filter and empty-state texts are set once here and not bound, so
            // later changes to them in the view model are not shown.
            searchInput.Hint = ViewModel.SearchPlaceholder;
            // SetFilters replaces the input's filter array, so the field keeps only this length
            // cap of MaxQueryLength characters.
            searchInput.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(ViewModel.MaxQueryLength) });
            notFoundTitle.Text = ViewModel.EmptySearchTitle;
            notFoundSubtitle.Text = ViewModel.EmptySearchSubtitle;

            // Row clicks pass the item itself to NavigateToDetails; the position and holder are
            // unused.
            var adapter = new ObservableRecyclerAdapter<StoresItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_store,
                BindViewHolderDelegate = BindStore,
                ClickCallback = (holder, store, position) => ViewModel.NavigateToDetails(store)
            };
            storesView.SetLayoutManager(new LinearLayoutManager(Context));
            storesView.SetAdapter(adapter);

            // The switch starts from the current SearchState; the binding below keeps it in step
            // afterwards.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<StoresSearchViewModel.SearchVisualState>(ViewModel.SearchState)
            {
                { StoresSearchViewModel.SearchVisualState.Content, storesView },
                { StoresSearchViewModel.SearchVisualState.InProgress, loadingView },
                { StoresSearchViewModel.SearchVisualState.NotFound, notFoundView }
            };

            // Disposed with the view lifecycle, so a recreated view binds anew without doubling
            // updates.
            new EBinding
            {
                () => searchInput.Text == ViewModel.SearchQuery,
                () => searchIcon.SetVisibility(ViewModel.IsSearchIconVisible),
                () => ShowStores(adapter, ViewModel.SearchProductResults),
                () => visibilitySwitch.SwitchState(ViewModel.SearchState)
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Unlike the bindings, this subscription is tied to ViewLifecycleOwner, so navigation
            // requests are only handled while a view exists.
            ViewModel.NavigateNextCommand.SafeSubscribe(
                p => NavigateTo<StoreDetailsFragment, StoreDetailsViewModel.Parameter>(p, true), ViewLifecycleOwner);
        }

        /// <summary>
        /// Runs for each row the adapter binds. Click bindings and command subscriptions go into
        /// the disposable the adapter passes, so their lifetime is that bag's and not the
        /// fragment's.
        /// </summary>
        private void BindStore(CachingViewHolder holder, StoresItemViewModel store, int position,
            System.Reactive.Disposables.CompositeDisposable disposable)
        {
            holder.RequireCachedView<TextView>(Resource.Id.nameTextView).Text = store.NameText;
            holder.RequireCachedView<TextView>(Resource.Id.addressTextView).Text = store.AddressText;

            var schedule = holder.RequireCachedView<TextView>(Resource.Id.scheduleTextView);
            schedule.Text = store.ScheduleText;
            // The schedule and distance rows are hidden when the item has no value for them.
            schedule.SetVisibility(store.IsScheduleExist);

            var distance = holder.RequireCachedView<TextView>(Resource.Id.distanceTextView);
            distance.Text = store.DistanceText;
            distance.SetVisibility(store.IsDistanceExist);

            var routeButton = holder.RequireCachedView<Button>(Resource.Id.buildRouteButton);
            routeButton.Text = store.BuildRouteText;

            // A tap on the route button calls the item's BuildRoute; the result comes back through
            // BuildRouteCommand below.
            new EBinding
            {
                { routeButton, nameof(View.Click), store.BuildRoute }
            }.AddTo(disposable);
            // RequireContext is read when a location arrives; ExternalAppChooseText becomes the
            // title of the app chooser.
            disposable.Add(store.BuildRouteCommand.Subscribe(
                location => RouteLauncher.Open(RequireContext(), location, store.ExternalAppChooseText)));
        }

        /// <summary>
        /// Each search gives a new list of shops, which replaces the shown one.
        /// </summary>
        private static void ShowStores(ObservableRecyclerAdapter<StoresItemViewModel, CachingViewHolder> adapter,
            IReadOnlyList<StoresItemViewModel> stores) =>
            adapter.DataSource = new List<StoresItemViewModel>(stores);
    }
}
