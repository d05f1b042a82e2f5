/*
 * Lets the user pick at most one option of a choice filter, narrow the list by typing, and then
 * commit. The picked code starts as the filter item's code and changes only here until Apply,
 * which passes it, possibly null, to the item and closes. Closing any other way leaves the item's
 * earlier choice in place. Filtering does not change the pick, even when a query hides the picked
 * option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using Lanmerio.Common.Ecom.Search.Models;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Search
{
    /// <summary>
    /// Picker for one option of a single-choice search filter. The options can be narrowed by a
    /// query; Apply hands the chosen code to the filter, which reports the change.
    /// </summary>
    public sealed class SearchRadioFilterViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        /// <summary>
        /// Kept in full so that clearing the query can restore every option in its original order.
        /// </summary>
        private readonly List<RadioItemViewModel> _allOptions;
        private string _searchQuery = string.Empty;
        private string _selectedItemCode;
        private bool _notFound;

        public SearchRadioFilterViewModel(Parameter parameter)
        {
            _parameter = parameter;
            _selectedItemCode = parameter.Item.SelectedItemCode;
            _allOptions = parameter.Item.Filter.Items.Select(i => new RadioItemViewModel(i)).ToList();
            Options.ReplaceRange(_allOptions);

            // Tapping an option always selects it, and tapping the picked one again leaves it
            // picked. Only the clear command empties the choice.
            ToggleOptionCommand.Subscribe(o => SelectedItemCode = o.Option.Code).AddTo(CloseDisposable);
            // Null means no option is picked; like any pick, it reaches the item only through
            // Apply.
            ClearOptionCommand.Subscribe(_ => SelectedItemCode = null).AddTo(CloseDisposable);
            ApplyCommand.Subscribe(_ =>
            {
                // The code is passed even when it is unchanged or null.
                _parameter.Item.SetSelectedItemCode(SelectedItemCode);
                CloseCommand.Trigger();
            }).AddTo(CloseDisposable);
        }

        public ObservableRangeCollection<RadioItemViewModel> Options { get; } = new ObservableRangeCollection<RadioItemViewModel>();

        public UICommand CloseCommand { get; } = new UICommand();

        public UICommand<RadioItemViewModel> ToggleOptionCommand { get; } = new UICommand<RadioItemViewModel>();

        public UICommand ClearOptionCommand { get; } = new UICommand();

        public UICommand ApplyCommand { get; } = new UICommand();

        public string Title => _parameter.Item.Filter.Name ?? string.Empty;

        public string ApplyText => "Применить";

        public string ResetText => "Сбросить";

        public string NotFoundText => "По вашему запросу ничего не найдено";

        public bool NotFound
        {
            get => _notFound;
            private set => SetProperty(ref _notFound, value);
        }

        public string SelectedItemCode
        {
            get => _selectedItemCode;
            // The setter is private, so only the commands change the pick; SetProperty notifies
            // the view so the marks redraw.
            private set => SetProperty(ref _selectedItemCode, value);
        }

        /// <summary>
        /// Case-insensitive match on the option title; a blank query shows every option.
        /// </summary>
        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                // An unchanged query returns early without refiltering. A null query is stored as
                // empty.
                if (!SetProperty(ref _searchQuery, value ?? string.Empty)) return;

                // Example: with titles Extra large and Small, the query large keeps only Extra
                // large. A query of only whitespace shows every option.
                Options.ReplaceRange(string.IsNullOrWhiteSpace(_searchQuery)
                    ? _allOptions
                    : _allOptions.Where(o => o.Title.ContainsIgnoreCase(_searchQuery)));
                // Set after each filtering so the view can show NotFoundText in place of an empty
                // list.
                NotFound = !Options.Any();
            }
        }

        public sealed class Parameter
        {
            public Parameter(RadioFilterItemViewModel item)
            {
                Item = item;
            }

            public RadioFilterItemViewModel Item { get; }
        }

        public sealed class RadioItemViewModel
        {
            public RadioItemViewModel(SearchFilterMultiItem option)
            {
                Option = option;
            }

            public SearchFilterMultiItem Option { get; }

            public string Title => Option.Name;

            public string Count => Option.Counter.ToString();
        }
    }
}
