/*
 * A picker screen that copies the item's chosen codes into a private set and toggles codes as
 * options are tapped. It raises a change of Options so that rows re-read IsSelected. The item
 * itself is not changed here; the picked options reach it only through the completion source when
 * the screen is disposed after Apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
    /// <summary>
    /// Screen for picking the values of a multiple-choice filter; as with the single-choice picker,
    /// the values are handed back through the parameter's completion source when the screen is
    /// disposed, and closing without Apply hands back a failure.
    /// </summary>
    public sealed class ProductMultiCheckFilterViewModel : ScreenViewModel<ProductMultiCheckFilterViewModel.Parameter>
    {
        /// <summary>
        /// Failure means the screen closed without applying; success carries the picked options,
        /// possibly none.
        /// </summary>
        public sealed class Parameter : BrokeredParameter<Result<IReadOnlyList<ProductFilterMultiItem>>>
        {
            public Parameter(ProductMultiCheckFilterItemViewModel item)
            {
                Item = item;
            }

            public ProductMultiCheckFilterItemViewModel Item { get; }
        }

        /// <summary>
        /// Working copy of the chosen codes; the item's own selection stays as it is until the
        /// result is applied.
        /// </summary>
        private readonly HashSet<string> _selectedCodes;
        private bool _applyChanges;

        public ProductMultiCheckFilterViewModel(BrokerToken parameter) : base(parameter)
        {
            _selectedCodes = Argument.Item.SelectedItems.Select(i => i.Code).ToHashSet();
            // Options refers to the filter's item list as it is when the picker opens.
            Options = Argument.Item.Filter.Items;

            ToggleOptionCommand.Subscribe(option =>
            {
                // Remove returns false when the code wasn't chosen, so one call either unchecks or
                // checks the option.
                if (!_selectedCodes.Remove(option.Code))
                    _selectedCodes.Add(option.Code);
                // Raising Options makes bound rows re-read IsSelected; the list itself doesn't
                // change.
                RaisePropertyChanged(nameof(Options));
            }).AddTo(CloseDisposable);
            ClearOptionCommand.Subscribe(_ =>
            {
                _selectedCodes.Clear();
                RaisePropertyChanged(nameof(Options));
            }).AddTo(CloseDisposable);
            ApplyCommand.Subscribe(_ =>
            {
                _applyChanges = true;
                CloseCommand.Trigger();
            }).AddTo(CloseDisposable);
        }

        public IList<ProductFilterMultiItem> Options { get; }

        public UICommand CloseCommand { get; } = new UICommand();

        public UICommand<ProductFilterMultiItem> ToggleOptionCommand { get; } = new UICommand<ProductFilterMultiItem>();

        public UICommand ApplyCommand { get; } = new UICommand();

        public UICommand ClearOptionCommand { get; } = new UICommand();

        public string Title => Argument.Item.Filter.Name ?? string.Empty;

        public string ApplyText => "Применить";

        public string ResetText => "Сбросить";

        public bool IsSelected(ProductFilterMultiItem option) => _selectedCodes.Contains(option.Code);

        public override void Dispose()
        {
            base.Dispose();
            // The result keeps the order of Options and holds only codes found there; Clear
            // followed by Apply gives an empty success, which clears the item.
            Argument.TaskCompletionSource.TrySetResult(_applyChanges
                ? Result.Success<IReadOnlyList<ProductFilterMultiItem>>(Options.Where(IsSelected).ToList())
                : Result.Failure<IReadOnlyList<ProductFilterMultiItem>>("no result"));
        }
    }
}
