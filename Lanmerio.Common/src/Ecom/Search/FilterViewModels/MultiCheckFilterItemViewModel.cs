/*
 * Keeps the chosen item codes of one multiple-choice search filter, which is edited in a separate
 * picker opened through OpenMulticheckCommand. The picker's choice comes in through
 * SetSelectedItemCodes, which reports a filter change, while SetSelectedFilter restores saved
 * codes without that report. The filter contributes its code with an array of the chosen codes, or
 * nothing when none are chosen, and Copy passes the codes on through the same get-and-set round
 * trip.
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
    /// Multiple-choice filter, edited in its own picker; it contributes the chosen codes.
    /// </summary>
    public sealed class MultiCheckFilterItemViewModel : BaseFilterItemViewModel
    {
        private string[] _selectedItemCodes = Array.Empty<string>();

        public MultiCheckFilterItemViewModel(SearchProductsRepository repository, SearchFilter filter) : base(repository, filter)
        {
        }

        public UICommand<MultiCheckFilterItemViewModel> OpenMulticheckCommand { get; } = new UICommand<MultiCheckFilterItemViewModel>();

        public IReadOnlyList<string> SelectedItemCodes => _selectedItemCodes;

        /// <summary>
        /// Applies the picker's choice and reports the change.
        /// </summary>
        public void SetSelectedItemCodes(IEnumerable<string> codes)
        {
            // Null gives an empty selection; ToArray keeps an array separate from the caller's
            // sequence.
            _selectedItemCodes = codes?.ToArray() ?? Array.Empty<string>();
            RaisePropertyChanged(nameof(SelectedItemCodes));
            RaiseFilterChanged();
        }

        public override Tuple<string, object> GetSelectedFilter() =>
            _selectedItemCodes.Length == 0 ? null : Tuple.Create(Code, (object)_selectedItemCodes.ToArray());

        public override void SetSelectedFilter(Tuple<string, object> selectedValues)
        {
            // Only a value that is an IEnumerable<string> is restored; a null tuple or any other
            // value keeps the current codes.
            if (!(selectedValues?.Item2 is IEnumerable<string> codes)) return;

            _selectedItemCodes = codes.ToArray();
            // Only the property change is raised here, so restoring saved codes does not count as
            // a user's choice.
            RaisePropertyChanged(nameof(SelectedItemCodes));
        }

        public override BaseFilterItemViewModel Copy()
        {
            // The copy shares the repository and filter definition and takes over the chosen
            // codes.
            var copy = new MultiCheckFilterItemViewModel(_repository, Filter);
            copy.SetSelectedFilter(GetSelectedFilter());
            return copy;
        }
    }
}
