/*
 * A single-choice filter item: its setter notifies only on a real change and then raises a filter
 * change, while ResetFilter and SetFilter update the choice quietly. The value is sent and
 * restored as a one-element code array, matching the request format of the multiple-choice filter.
 */
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
    /// <summary>
    /// Single-choice filter; while a value is chosen it contributes that value's code under its key.
    /// </summary>
    public class ProductRadioFilterItemViewModel : BaseProductFilterItemViewModel
    {
        private ProductFilterMultiItem _selectedItem;

        public ProductRadioFilterItemViewModel(IProductFilterObserver observer, ProductFilter filter) : base(observer, filter)
        {
        }

        public ProductFilterMultiItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Equals(object, object) handles nulls, so setting null twice raises nothing.
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;

                RaisePropertyChanged(nameof(SelectedItem));
                RaiseFilterChanged();
            }
        }

        public override Tuple<string, object> GetSelectedFilter() =>
            SelectedItem == null ? null : Tuple.Create(Filter.Url ?? Filter.Code, (object)new[] { SelectedItem.Code });

        public override Tuple<string, string> GetSelectedFilterText() =>
            SelectedItem == null ? null : Tuple.Create(SelectedItem.Name, SelectedItem.Name);

        public override void SetSelectedFilter(Tuple<string, object> selectedValues)
        {
            // Only the first code is used; null, a non-string value or an empty sequence leaves
            // the choice unchanged.
            var code = (selectedValues?.Item2 as IEnumerable<string>)?.FirstOrDefault();
            if (code == null) return;

            // An unknown code, or null Items, clears the choice through the setter, which raises a
            // filter change.
            SelectedItem = Filter.Items?.FirstOrDefault(i => i.Code == code);
        }

        public override void Restore(KeyValuePair<string, object> selectedFilter)
        {
            // Only a JSON array is understood; any other value becomes null and is ignored.
            SetSelectedFilter(Tuple.Create(selectedFilter.Key, (object)(selectedFilter.Value as JArray)?.ToObject<string[]>()));
        }

        public override void ResetFilter(bool raiseFilterChanged = false)
        {
            // The field is set directly, so no filter change fires unless one is requested.
            _selectedItem = null;
            RaisePropertyChanged(nameof(SelectedItem));

            if (raiseFilterChanged) RaiseFilterChanged();
        }

        public override BaseProductFilterItemViewModel Copy()
        {
            var copy = new ProductRadioFilterItemViewModel(_observer, Filter);
            // Set through the field, so the copy raises no events.
            copy._selectedItem = SelectedItem;
            return copy;
        }

        public override void SetFilter(ProductFilter filter)
        {
            base.SetFilter(filter);
            // The choice is kept by code when the refreshed filter still offers it.
            _selectedItem = _selectedItem == null ? null : filter.Items?.FirstOrDefault(i => i.Code == _selectedItem.Code);
        }
    }
}
