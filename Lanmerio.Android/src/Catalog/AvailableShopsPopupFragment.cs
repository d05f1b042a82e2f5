/*
 * Bottom sheet whose view model is built from the navigation parameter, which must be present in
 * the arguments. After the view is created it shows the title, lists the view model's available
 * shops in a vertical recycler with one row per store, and sends the close button to the close
 * command. The sheet dismisses itself when that command fires, so closing goes through the view
 * model. The bindings and the subscription end with the view lifecycle.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products.ViewModels;
using EBind;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// Bottom sheet listing the stores that have the tile's product, with their address, hours and
    /// quantity; opened from a product tile with the stores in its parameter.
    /// </summary>
    internal sealed class AvailableShopsPopupFragment : BaseBottomSheetDialogFragment<AvailableShopsPopupViewModel>
    {
        public AvailableShopsPopupFragment(Func<AvailableShopsPopupViewModel.Parameter, AvailableShopsPopupViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<AvailableShopsPopupViewModel.Parameter>()))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_available_shops_popup;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var titleView = view.RequireView<TextView>(Resource.Id.titleTextView);
            var closeButton = view.RequireView(Resource.Id.closeButton);
            var shopsView = view.RequireView<RecyclerView>(Resource.Id.shopsRecyclerView);

            titleView.Text = ViewModel.Title;

            shopsView.SetLayoutManager(new LinearLayoutManager(Context));
            // Each bind only sets four texts, so nothing needs to go into the row's disposable.
            shopsView.SetAdapter(new ObservableRecyclerAdapter<AvailableShop, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_available_shop,
                DataSource = ViewModel.AvailableShops,
                BindViewHolderDelegate = (holder, shop, position, disposable) =>
                {
                    holder.RequireCachedView<TextView>(Resource.Id.shopNameTextView).Text = shop.Name;
                    holder.RequireCachedView<TextView>(Resource.Id.shopAddressTextView).Text = shop.AddressString;
                    holder.RequireCachedView<TextView>(Resource.Id.shopWorkingTextView).Text = shop.Working;
                    holder.RequireCachedView<TextView>(Resource.Id.shopQtyTextView).Text = shop.QtyText;
                }
            });

            new EBinding
            {
                { closeButton, nameof(closeButton.Click), () => ViewModel.CloseCommand.Trigger() }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Dismissal follows the command rather than the click, so any other trigger of the
            // command also closes the sheet.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }
    }
}
