/*
 * Keeps the single chosen item code of one single-choice search filter, which is edited in a
 * separate picker opened through OpenRadioCommand. The picker's choice comes in through
 * SetSelectedItemCode, which reports a filter change, while SetSelectedFilter restores a saved
 * code without that report. The chosen code is sent wrapped in a one-element array, the same shape
 * a multiple-choice filter sends, and Copy passes it on through the get-and-set round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Ecom.Search.Models;

namespace Lanmerio.Common.Ecom.Search.FilterViewModels
{
    /// <summary>
    /// Single-choice filter, edited in its own picker; it contributes the chosen code.
    /// </summary>
    public sealed class RadioFilterItemViewModel : BaseFilterItemViewModel
    {
        private string _selectedItemCode;

        public RadioFilterItemViewModel(SearchProductsRepository repository, SearchFilter filter) : base(repository, filter)
        {
        }

        public UICommand<RadioFilterItemViewModel> OpenRadioCommand { get; } = new UICommand<RadioFilterItemViewModel>();

        public string SelectedItemCode => _selectedItemCode;

        /// <summary>
        /// Applies the picker's choice (null clears it) and reports the change.
        /// </summary>
        public void SetSelectedItemCode(string code)
        {
            _selectedItemCode = code;
            RaisePropertyChanged(nameof(SelectedItemCode));
            RaiseFilterChanged();
        }

        public override Tuple<string, object> GetSelectedFilter() =>
            _selectedItemCode == null ? null : Tuple.Create(Code, (object)new[] { _selectedItemCode });

        public override void SetSelectedFilter(Tuple<string, object> selectedValues)
        {
            // Unlike the other filter kinds, a null tuple or a value that is not a string sequence
            // clears the choice here; for a list of several codes only the first is kept, so ["a",
            // "b"] gives "a".
            _selectedItemCode = (selectedValues?.Item2 as IEnumerable<string>)?.FirstOrDefault();
            // Only the property change is raised, so restoring a saved code does not count as a
            // user's choice.
            RaisePropertyChanged(nameof(SelectedItemCode));
        }

        public override BaseFilterItemViewModel Copy()
        {
            // The copy shares the repository and filter definition and takes over the chosen code.
            var copy = new RadioFilterItemViewModel(_repository, Filter);
            copy.SetSelectedFilter(GetSelectedFilter());
            return copy;
        }
    }
}
