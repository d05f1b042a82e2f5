/*
 * Backs a popup listing the shops that stock a product: a Parameter pulls the shop list from a
 * product tile's stock data, and the constructor exposes it alongside a close command and a fixed
 * title.
 */
using System.Collections.Generic;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using System.Reactive.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Extensions;
using Microsoft.AppCenter.Analytics;

namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    public class AvailableShopsPopupViewModel : ScreenViewModel
    {
        /// <summary>
        /// The stores that stock the tile's product; null when the product has no stock data.
        /// </summary>
        public class Parameter
        { 
            /// <summary>
            /// The null-conditional makes AvailableShops null rather than throwing when Stock is
            /// absent.
            /// </summary>
            public Parameter(ProductItemViewModel product) => AvailableShops = product.Product.Stock?.Shops;

            public List<AvailableShop> AvailableShops { get; } 
        }

        UICommand closeCommand = new UICommand();
        public AvailableShopsPopupViewModel(Parameter parameter)
        {
            AvailableShops = parameter.AvailableShops;
        }
        public UICommand CloseCommand
        {
            get => closeCommand;
            // The property change is raised only when a different command is assigned.
            private set { if (Equals(closeCommand, value)) return; closeCommand = value; RaisePropertyChanged(nameof(CloseCommand)); }
        }
        public List<AvailableShop> AvailableShops { get; }
        /// <summary>
        /// Fixed literal, identical for every popup.
        /// </summary>
        public string Title => "Список магазинов";
    }
}
