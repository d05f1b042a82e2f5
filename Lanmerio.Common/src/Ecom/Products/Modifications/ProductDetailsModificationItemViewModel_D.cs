/*
 * Bindable view model for one modification axis on the product details screen. It wraps each
 * modification value in a child view model and tracks which one is chosen. OnSelectValue updates
 * the shown text, clears Selected on every other value, and then raises a notification for
 * IsValueSelected. That flag is computed from the children on each read rather than stored.
 */
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
    public class ProductDetailsModificationItemViewModel_D : BaseItemViewModel
    {
        public ObservableRangeCollection<ModificationValueViewModel> Values { get; } = new ObservableRangeCollection<ModificationValueViewModel>();
        /// <summary>
        /// The factory receives each value, false for its initial selected state, and this item's
        /// Disposables collection.
        /// </summary>
        public ProductDetailsModificationItemViewModel_D(ProductModification modification, Func<ProductModificationValue, bool, ICollection<IDisposable>, ModificationValueViewModel> viewModelFactory)
        {
            Modification = modification;
            // The prompt uses the lowercased modification name, so a name of "Size" gives
            // "выберите size". A null Name throws here.
            ModificationValue = $"выберите {modification.Name.ToLower()}";
            // ReplaceRange fills the collection in one operation, and every child starts
            // unselected and shares this item's Disposables.
            Values.ReplaceRange(modification.Values.Select(c => viewModelFactory(c, false, Disposables)));
        }

        public ProductModification Modification { get; }

        private string _modificationValue;
        public string ModificationValue
        {
            get { return _modificationValue; }
            private set
            {
                if (string.Equals(_modificationValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                _modificationValue = value;
                RaisePropertyChanged("ModificationValue");
            }
        }
        private readonly Subject<ModificationValueViewModel> _onSelectedValue = new Subject<ModificationValueViewModel>();

        /// <summary>
        /// Each read wraps the subject in a new Debounce(300) sequence, so every subscriber gets
        /// its own debounced stream.
        /// </summary>
        public IObservable<ModificationValueViewModel> OnSelectedValue => _onSelectedValue.Debounce(300);

        /// <summary>
        /// Computed on each read as true when any child is marked Selected, so it reflects the
        /// children's flags directly.
        /// </summary>
        public bool IsValueSelected => Values.Any(c => c.Selected);

        public void OnSelectValue(ModificationValueViewModel selected)
        {
            ModificationValue = selected.Text;
            // Only the other values are cleared, and the chosen one's Selected flag is left as it
            // was set. ToList takes a snapshot of the filter before the flags are changed.
            Values.Where(vm => vm != selected).ToList().ForEach(c => c.Selected = false);

            // Raised by hand because IsValueSelected has no setter of its own to raise the change
            // when the children's flags change.
            RaisePropertyChanged(nameof(IsValueSelected));
        }
    }
}
