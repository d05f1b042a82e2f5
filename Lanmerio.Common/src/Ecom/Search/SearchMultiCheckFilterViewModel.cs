/*
 * Lets the user tick several options of a choice filter, narrow the list by typing, and then
 * commit. The selection starts as a copy of the filter item's codes and lives only here until
 * Apply, which passes a new list to the item and then closes. Closing any other way drops the
 * changes. Filtering never touches the selection, so ticked options that a query hides stay
 * ticked.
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
    /// Picker for the options of a multiple-choice search filter. The options can be narrowed by
    /// a query; Apply hands the chosen codes to the filter, which reports the change.
    /// </summary>
    public sealed class SearchMultiCheckFilterViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        /// <summary>
        /// Built once from the filter's items. Options shows this list or a subset of it, always in
        /// the same order.
        /// </summary>
        private readonly List<MultiCheckItemViewModel> _allOptions;
        private string _searchQuery = string.Empty;
        private bool _notFound;

        public SearchMultiCheckFilterViewModel(Parameter parameter)
        {
            _parameter = parameter;
            // AddRange copies the codes into this screen's own collection, so toggling here leaves
            // the item's codes as they were until Apply.
            SelectedItemCodes.AddRange(parameter.Item.SelectedItemCodes);
            _allOptions = parameter.Item.Filter.Items.Select(i => new MultiCheckItemViewModel(i)).ToList();
            Options.ReplaceRange(_allOptions);

            ToggleOptionCommand.Subscribe(o =>
            {
                // Remove returns false when the code was not selected, so one command both unticks
                // and ticks. With {a} selected, toggling a leaves {}, and toggling b gives {a, b}.
                if (!SelectedItemCodes.Remove(o.Option.Code))
                {
                    SelectedItemCodes.Add(o.Option.Code);
                }
            }).AddTo(CloseDisposable);
            // Clears only the local selection; the filter keeps its codes until Apply.
            ClearOptionsCommand.Subscribe(_ => SelectedItemCodes.Clear()).AddTo(CloseDisposable);
            ApplyCommand.Subscribe(_ =>
            {
                // ToList hands over a snapshot, so later edits to SelectedItemCodes do not reach
                // the item.
                _parameter.Item.SetSelectedItemCodes(SelectedItemCodes.ToList());
                CloseCommand.Trigger();
            }).AddTo(CloseDisposable);
        }

        public ObservableRangeCollection<MultiCheckItemViewModel> Options { get; } = new ObservableRangeCollection<MultiCheckItemViewModel>();

        public ObservableRangeCollection<string> SelectedItemCodes { get; } = new ObservableRangeCollection<string>();

        public UICommand CloseCommand { get; } = new UICommand();

        public UICommand<MultiCheckItemViewModel> ToggleOptionCommand { get; } = new UICommand<MultiCheckItemViewModel>();

        public UICommand ClearOptionsCommand { get; } = new UICommand();

        public UICommand ApplyCommand { get; } = new UICommand();

        public string Title => _parameter.Item.Filter.Name ?? string.Empty;

        public string SearchPlaceholder => "Поиск";

        public string ApplyText => "Применить";

        public string ResetText => "Сбросить";

        public string NotFoundText => "По вашему запросу ничего не найдено";

        public bool NotFound
        {
            get => _notFound;
            private set => SetProperty(ref _notFound, value);
        }

        /// <summary>
        /// Case-insensitive match on the option title; a blank query shows every option.
        /// </summary>
        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                // SetProperty returns false for an unchanged value, so setting the same query
                // again does not refilter. A null query is stored as empty.
                if (!SetProperty(ref _searchQuery, value ?? string.Empty)) return;

                // Example: with titles Dark red and Blue, the query red leaves only Dark red. A
                // query of only whitespace restores the full list.
                Options.ReplaceRange(string.IsNullOrWhiteSpace(_searchQuery)
                    ? _allOptions
                    : _allOptions.Where(o => o.Title.ContainsIgnoreCase(_searchQuery)));
                // Recomputed after every filtering, including a blank query, so it clears as soon
                // as any option is shown again.
                NotFound = !Options.Any();
            }
        }

        public sealed class Parameter
        {
            public Parameter(MultiCheckFilterItemViewModel item)
            {
                Item = item;
            }

            public MultiCheckFilterItemViewModel Item { get; }
        }

        public sealed class MultiCheckItemViewModel
        {
            public MultiCheckItemViewModel(SearchFilterMultiItem option)
            {
                Option = option;
            }

            public SearchFilterMultiItem Option { get; }

            public string Title => Option.Name;

            /// <summary>
            /// The option's counter as text for the row.
            /// </summary>
            public string Count => Option.Counter.ToString();
        }
    }
}
