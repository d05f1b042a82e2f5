using System.Collections.Generic;
using System.ComponentModel;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
    /// <summary>
    /// The screen that holds the filter items: it is told of every filter change and opens the
    /// pickers of multi-check and radio filters.
    /// </summary>
    public interface IProductFilterObserver : INotifyPropertyChanged
    {
        bool IsWaitingForResponse { get; }

        IList<BaseProductFilterItemViewModel> Filters { get; }

        UICommand<ProductMultiCheckFilterItemViewModel> OpenMultiCheckCommand { get; }

        UICommand<ProductRadioFilterItemViewModel> OpenRadioCheckCommand { get; }

        void OnFilterChanged(BaseProductFilterItemViewModel filter);
    }
}
