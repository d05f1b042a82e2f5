using System;
using Lanmerio.Android.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// A list of product tiles on a screen: each tile is bound by ProductItemViewHolder, its shops
    /// popup opens over the screen, and a quantity tap (the screen's own command, or the list's
    /// when it has none) opens the quantity dialog while the screen's view lives.
    /// </summary>
    internal sealed class ProductItemsAdapter : ObservableRecyclerAdapter<ProductItemViewModel, ProductItemViewHolder>
    {
        public ProductItemsAdapter(IList<ProductItemViewModel> products, Fragment screen,
            Action<ProductItemViewModel> openProduct, UICommand<ProductItemViewModel>? showQtyDialogCommand = null)
        {
            var showQtyDialog = showQtyDialogCommand ?? new UICommand<ProductItemViewModel>();

            CellLayoutId = Resource.Layout.item_product_tile;
            DataSource = products;
            BindViewHolderDelegate = (holder, item, position, disposable) =>
            {
                holder.AddFragmentManager(screen.ChildFragmentManager);
                holder.BindData(item, disposable, showQtyDialog);
            };
            ClickCallback = (holder, item, position) => openProduct(item);

            showQtyDialog.SafeSubscribe(
                vm => ProductItemViewHolder.ShowQtyInputDialog(vm, screen.LayoutInflater, screen.Context),
                screen.ViewLifecycleOwner);
        }
    }
}
