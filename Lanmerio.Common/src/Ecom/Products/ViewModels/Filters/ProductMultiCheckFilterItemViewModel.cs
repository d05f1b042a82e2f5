/*
 * A multiple-choice filter item keeps a private list of chosen values, and each way of changing
 * that list differs in whether it notifies. The public setter copies the list and raises both a
 * property change and a filter change. ResetFilter raises the filter change only on request, and
 * SetFilter raises nothing. Restore accepts a JSON array or a single string from the server and
 * resolves the codes against the filter's items.
 */
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
    /// <summary>
    /// Multiple-choice filter; it contributes the codes of all chosen values under its key.
    /// </summary>
    public class ProductMultiCheckFilterItemViewModel : BaseProductFilterItemViewModel
    {
        private List<ProductFilterMultiItem> _selectedItems = new List<ProductFilterMultiItem>();

        public ProductMultiCheckFilterItemViewModel(IProductFilterObserver observer, ProductFilter filter) : base(observer, filter)
        {
        }

        public IReadOnlyList<ProductFilterMultiItem> SelectedItems
        {
            get => _selectedItems;
            set
            {
                // The value is copied, so later changes to the caller's list don't leak in; null
                // becomes an empty list.
                _selectedItems = value?.ToList() ?? new List<ProductFilterMultiItem>();

                RaisePropertyChanged(nameof(SelectedItems));
                RaiseFilterChanged();
            }
        }

        /// <summary>
        /// With nothing chosen this gives null, so the item is left out of the request; otherwise
        /// the key is Url or Code and the value is an array of codes.
        /// </summary>
        public override Tuple<string, object> GetSelectedFilter() =>
            _selectedItems.Count == 0
                ? null
                : Tuple.Create(Filter.Url ?? Filter.Code, (object)_selectedItems.Select(i => i.Code).ToArray());

        public override Tuple<string, string> GetSelectedFilterText()
        {
            if (_selectedItems.Count == 0) return null;

            var text = string.Join(", ", _selectedItems.Select(i => i.Name));
            // The names joined with ", " serve as both parts of the pair.
            return Tuple.Create(text, text);
        }

        public override void SetSelectedFilter(Tuple<string, object> selectedValues)
        {
            // Anything that isn't a sequence of strings, null included, is ignored and the current
            // choice stays.
            if (!(selectedValues?.Item2 is IEnumerable<string> codes)) return;

            // Codes missing from the filter's items are dropped; if Items is null, the setter
            // turns null into an empty choice.
            SelectedItems = Filter.Items?.Where(i => codes.Contains(i.Code)).ToList();
        }

        public override void Restore(KeyValuePair<string, object> selectedFilter)
        {
            // Example: a JArray ["a","b"] gives two codes and a plain "a" gives one; any other
            // shape gives null, which SetSelectedFilter ignores.
            var codes = selectedFilter.Value switch
            {
                JArray array => array.ToObject<string[]>(),
                string code => new[] { code },
                _ => null
            };
            SetSelectedFilter(Tuple.Create(selectedFilter.Key, (object)codes));
        }

        public override void ResetFilter(bool raiseFilterChanged = false)
        {
            _selectedItems = new List<ProductFilterMultiItem>();
            RaisePropertyChanged(nameof(SelectedItems));

            if (raiseFilterChanged) RaiseFilterChanged();
        }

        public override BaseProductFilterItemViewModel Copy()
        {
            var copy = new ProductMultiCheckFilterItemViewModel(_observer, Filter);
            // The copy gets its own list, so changing one doesn't affect the other, and no events
            // fire.
            copy._selectedItems = _selectedItems.ToList();
            return copy;
        }

        public override void SetFilter(ProductFilter filter)
        {
            base.SetFilter(filter);
            // Chosen values the refreshed filter no longer offers are dropped.
            var codes = _selectedItems.Select(i => i.Code).ToList();
            // The list is replaced without events, so applying a refresh never starts another
            // request.
            _selectedItems = filter.Items?.Where(i => codes.Contains(i.Code)).ToList() ?? new List<ProductFilterMultiItem>();
        }
    }
}
