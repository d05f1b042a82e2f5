/*
 * Bindable view model for one modification axis that implements IModificationItemViewModel. It
 * exposes a title, a hint, the current value text and the value view models. IsValueSelected is a
 * stored flag that OnSelectValue sets to true, and no code in this class sets it back to false.
 * OnSelectValue also writes the chosen value's lowercased text and clears Selected on every other
 * value.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
    public class ProductModificationItemViewModel : BaseItemViewModel, IModificationItemViewModel
    {
        public ObservableRangeCollection<ModificationValueViewModel> Values { get; } = new ObservableRangeCollection<ModificationValueViewModel>();
        /// <summary>
        /// The factory receives each value, false for its initial selected state, and this item's
        /// Disposables collection.
        /// </summary>
        public ProductModificationItemViewModel(ProductModification modification, IEcomImageLinkProvider ecomImageLinkProvider, Func<ProductModificationValue, bool, ICollection<IDisposable>, ModificationValueViewModel> viewModelFactory)
        {
            Modification = modification;
            // Placeholder text shown until a value is picked.
            ModificationValue = "не выбрано";
            // The hint is built from the lowercased modification name, so "Size" becomes "выберите
            // size"; a null Name throws here.
            ModificationHint = $"выберите {modification.Name.ToLower()}";

            // Each value is wrapped as an unselected child view model in a single ReplaceRange
            // call.
            Values.ReplaceRange(modification.Values.Select(c => viewModelFactory(c, false, Disposables)));
        }

        public void OnSelectValue(ModificationValueViewModel selected)
        {
            IsValueSelected = true;
            // The shown text is lowercased, so a value text of "Red" appears as "red"; a null Text
            // throws here.
            ModificationValue = selected.Text.ToLower();
            // The chosen value keeps its own flag. ToList takes a snapshot of the others before
            // their Selected flags are cleared.
            Values.Where(vm => vm != selected).ToList().ForEach(c => c.Selected = false);
        }

        public ProductModification Modification { get; }

        private bool _isValueSelected;
        public bool IsValueSelected
        {
            get { return _isValueSelected; }
            private set
            {
                if (_isValueSelected == value) return;
                _isValueSelected = value;
                RaisePropertyChanged("IsValueSelected");
            }
        }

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

        private string _modificationHint;
        public string ModificationHint
        {
            get { return _modificationHint; }
            private set
            {
                if (string.Equals(_modificationHint, value, StringComparison.Ordinal))
                {
                    return;
                }

                _modificationHint = value;
                RaisePropertyChanged("ModificationHint");
            }
        }

        /// <summary>
        /// Computed on each read as the name plus a colon, so "Color" becomes "Color:". No change
        /// event is raised for it, because Modification is fixed.
        /// </summary>
        public string ModificationTitle => Modification.Name + ":";
    }
}
