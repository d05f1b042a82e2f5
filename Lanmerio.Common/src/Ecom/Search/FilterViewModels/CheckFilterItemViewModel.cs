/*
 * Keeps the on-or-off state of one checkbox search filter. The public setter reports a filter
 * change to the base class, while SetSelectedFilter restores a state without that report. A
 * checked box contributes true under the filter's code and an unchecked one contributes nothing.
 * Copy carries the checked state over through that same get-and-set round trip.
 */
using System;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Ecom.Search.Models;
using Newtonsoft.Json.Linq;

namespace Lanmerio.Common.Ecom.Search.FilterViewModels
{
    /// <summary>
    /// Checkbox filter; while checked it contributes true under its code.
    /// </summary>
    public sealed class CheckFilterItemViewModel : BaseFilterItemViewModel
    {
        private bool _isChecked;

        public CheckFilterItemViewModel(SearchProductsRepository repository, SearchFilter filter) : base(repository, filter)
        {
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // Only a real change raises the property change and the filter change.
                if (_isChecked == value) return;
                _isChecked = value;

                RaisePropertyChanged(nameof(IsChecked));
                RaiseFilterChanged();
            }
        }

        public override Tuple<string, object> GetSelectedFilter() =>
            IsChecked ? Tuple.Create(Code, (object)true) : null;

        public override void SetSelectedFilter(Tuple<string, object> selectedValues)
        {
            // Accepts a plain bool or a JSON boolean token; any other value or a null tuple gives
            // null, and the current state is kept.
            var value = selectedValues?.Item2 switch
            {
                bool b => b,
                JValue { Type: JTokenType.Boolean } token => token.ToObject<bool>(),
                _ => (bool?)null
            };
            if (value == null || value == _isChecked) return;

            _isChecked = value.Value;
            // Only IsChecked is raised here, with no filter change, so restoring a saved state
            // does not count as a new choice by the user.
            RaisePropertyChanged(nameof(IsChecked));
        }

        public override BaseFilterItemViewModel Copy()
        {
            // The copy shares the repository and filter definition and takes over the checked
            // state without raising a filter change.
            var copy = new CheckFilterItemViewModel(_repository, Filter);
            copy.SetSelectedFilter(GetSelectedFilter());
            return copy;
        }
    }
}
