/*
 * Shows every service of a shop in a bottom sheet. The adapter starts empty, and a one-way binding
 * fills it with a copy of the view model's Services each time that list changes; the close button
 * dismisses the sheet. Its static row binder is shared with the details screen's horizontal
 * services row.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Profile.Stores;
using EBind;

namespace Lanmerio.Android.Profile.Stores
{
    /// <summary>
    /// Bottom sheet with every service of a shop.
    /// </summary>
    internal sealed class StoreDetailsServicesFragment : BaseBottomSheetDialogFragment<StoreDetailsServicesViewModel>
    {
        public StoreDetailsServicesFragment(Func<StoreDetailsServicesViewModel.Parameter, StoreDetailsServicesViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<StoreDetailsServicesViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_store_details_services;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleView = view.RequireView<TextView>(Resource.Id.titleTextView);
            var servicesView = view.RequireView<RecyclerView>(Resource.Id.servicesRecyclerView);
            var closeButton = view.RequireView<Button>(Resource.Id.closeButton);

            closeButton.Text = ViewModel.CloseButtonText;

            // No DataSource is set here; ShowServices supplies it through the binding below.
            var adapter = new ObservableRecyclerAdapter<StoreDetailsServicesItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_store_service,
                BindViewHolderDelegate = (holder, service, position, disposable) => BindService(holder, service)
            };
            // This is a vertical list, the LinearLayoutManager default.
            servicesView.SetLayoutManager(new LinearLayoutManager(Context));
            servicesView.SetAdapter(adapter);

            new EBinding
            {
                EqualityFlag.SINGLE_DIRECTION,
                () => titleView.Text == ViewModel.TitleText,
                () => ShowServices(adapter, ViewModel.Services),
                { closeButton, nameof(View.Click), Dismiss }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);
        }

        /// <summary>
        /// A service row: its icon and name.
        /// </summary>
        public static void BindService(CachingViewHolder holder, StoreDetailsServicesItemViewModel service)
        {
            // Loads the icon from IconPath into the row's cached image view.
            holder.RequireCachedView<ImageView>(Resource.Id.serviceIcon).FromUrl(service.IconPath);
            holder.RequireCachedView<TextView>(Resource.Id.serviceNameTextView).Text = service.NameText;
        }

        /// <summary>
        /// Copies the list into a new List, so the adapter holds its own snapshot. A null Services
        /// clears the data source, where new List with null would throw.
        /// </summary>
        private static void ShowServices(ObservableRecyclerAdapter<StoreDetailsServicesItemViewModel, CachingViewHolder> adapter,
            IReadOnlyList<StoreDetailsServicesItemViewModel> services) =>
            adapter.DataSource = services == null ? null : new List<StoreDetailsServicesItemViewModel>(services);
    }
}
