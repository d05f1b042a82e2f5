using System;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;

namespace Lanmerio.Android.Catalog
{
    /// <summary>
    /// A list of product tiles: each tile is bound by ProductItemViewHolder, its shops popup opens
    /// in the given fragment manager and its quantity tap goes to the given command.
    /// </summary>
    internal sealed class ProductItemsAdapter : ObservableRecyclerAdapter<ProductItemViewModel, ProductItemViewHolder>
    {
        public ProductItemsAdapter(IList<ProductItemViewModel> products, FragmentManager fragmentManager,
            UICommand<ProductItemViewModel> showQtyDialogCommand, Action<ProductItemViewModel> openProduct)
        {
            CellLayoutId = Resource.Layout.item_product_tile;
            DataSource = products;
            BindViewHolderDelegate = (holder, item, position, disposable) =>
            {
                holder.AddFragmentManager(fragmentManager);
                holder.BindData(item, disposable, showQtyDialogCommand);
            };
            ClickCallback = (holder, item, position) => openProduct(item);
        }
    }
}
