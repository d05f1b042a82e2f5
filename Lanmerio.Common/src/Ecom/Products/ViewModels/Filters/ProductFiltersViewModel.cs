/*
 * The filters screen loads a category's filters from the products manager, builds one item per
 * supported filter type, and restores the earlier selection passed in through the parameter. Items
 * report their changes back through IProductFilterObserver. Each change reruns the filter request
 * with the current choice, which updates the options and the product counter. The pickers for
 * single and multiple choice await their own screens' results and write them into the item.
 * Disposal completes the parameter with a Selection when Apply was used, or with null otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
    /// <summary>
    /// The filters of a category's product list, one item per filter the server offers for it. Every
    /// change asks the server again, which answers the options still open and how many products are
    /// left; Apply hands the chosen filters back to the list when the screen closes.
    /// </summary>
    public sealed class ProductFiltersViewModel : ScreenViewModel<ProductFiltersViewModel.Parameter>, IProductFilterObserver
    {
        /// <summary>
        /// Carries in the category to query and the earlier selection; the completion source
        /// carries the resulting Selection back out.
        /// </summary>
        public sealed class Parameter : BrokeredParameter<Selection>
        {
            public Parameter(string categoryCode, Selection selection)
            {
                CategoryCode = categoryCode;
                Selection = selection;
            }

            public string CategoryCode { get; }

            public Selection Selection { get; }
        }

        /// <summary>
        /// The chosen filters as the product list sends them, and the items' state to open them with
        /// again.
        /// </summary>
        public sealed class Selection
        {
            public Selection(IReadOnlyDictionary<string, object> filters, IReadOnlyList<BaseProductFilterItemViewModel.Usage> usages)
            {
                Filters = filters;
                Usages = usages;
            }

            public IReadOnlyDictionary<string, object> Filters { get; }

            public IReadOnlyList<BaseProductFilterItemViewModel.Usage> Usages { get; }
        }

        private readonly IProductsManager _productsManager;
        private bool _isWaitingForResponse;
        private int _productCounter;
        /// <summary>
        /// True while Start restores the items, so changes raised during restoration don't send
        /// extra requests.
        /// </summary>
        private bool _restoring;
        /// <summary>
        /// Set only by Apply; Dispose uses it to decide between handing back a Selection or null.
        /// </summary>
        private bool _applied;

        public ProductFiltersViewModel(BrokerToken token, IProductsManager productsManager) : base(token)
        {
            _productsManager = productsManager;

            // Reset clears every item without per-item change events (ResetFilter's default) and
            // then sends one refresh for the cleared state.
            ResetCommand.Subscribe(_ =>
            {
                foreach (var filter in Filters)
                    filter.ResetFilter();
                RunTask(Refresh());
            }).AddTo(CloseDisposable);
            ApplyCommand.Subscribe(_ =>
            {
                _applied = true;
                CloseCommand.Trigger();
            }).AddTo(CloseDisposable);
        }

        public string Title => "Фильтры";

        public string ResetText => "Сбросить";

        public string ApplyText => "Показать " + ProductCounter.ToProductsCount();

        public ObservableRangeCollection<BaseProductFilterItemViewModel> Filters { get; } = new ObservableRangeCollection<BaseProductFilterItemViewModel>();

        /// <summary>
        /// The explicit implementation hands the observable collection to items as a plain list.
        /// </summary>
        IList<BaseProductFilterItemViewModel> IProductFilterObserver.Filters => Filters;

        public bool IsWaitingForResponse
        {
            get => _isWaitingForResponse;
            private set => SetProperty(ref _isWaitingForResponse, value);
        }

        public int ProductCounter
        {
            get => _productCounter;
            private set
            {
                // ApplyText embeds the counter, so it is refreshed only when the counter really
                // changes.
                if (SetProperty(ref _productCounter, value))
                    RaisePropertyChanged(nameof(ApplyText));
            }
        }

        public UICommand<ProductMultiCheckFilterItemViewModel> OpenMultiCheckCommand { get; } = new UICommand<ProductMultiCheckFilterItemViewModel>();

        public UICommand<ProductRadioFilterItemViewModel> OpenRadioCheckCommand { get; } = new UICommand<ProductRadioFilterItemViewModel>();

        public UICommand ResetCommand { get; } = new UICommand();

        public UICommand ApplyCommand { get; } = new UICommand();

        public UICommand CloseCommand { get; } = new UICommand();

        public override async Task Start()
        {
            await base.Start();
            // The first request sends the earlier choice, so the counter and the options match the
            // state being restored.
            var result = await Request(Argument.Selection?.Filters);
            // On failure the screen stays with no filters; Request has already cleared the waiting
            // flag.
            if (result.IsFailure)
                return;

            _restoring = true;
            // Filters are ordered by Sort; types that Create doesn't handle give null and are
            // dropped.
            Filters.ReplaceRange(result.Value.Filters.OrderBy(f => f.Sort).Select(Create).Where(f => f != null));
            foreach (var filter in Filters)
            {
                // Saved usage state is matched by filter code; with no saved selection or no
                // matching usage the item stays as created.
                var usage = Argument.Selection?.Usages.FirstOrDefault(u => u.FilterCode == filter.Code);
                if (usage != null)
                    filter.SetUsage(usage);
                // The server keys selected filters by the filter's Url when set, else by its Code,
                // which is the same key GetSelectedFilter emits.
                var key = filter.Filter.Url ?? filter.Code;
                if (result.Value.SelectedFilters.TryGetValue(key, out var value))
                    filter.Restore(new KeyValuePair<string, object>(key, value));
            }
            _restoring = false;
        }

        /// <summary>
        /// A picker's answer: the value picked of a single-choice filter, or nothing when it was
        /// closed.
        /// </summary>
        public async Task PickRadio(ProductRadioFilterViewModel.Parameter parameter)
        {
            // Waits until the picker screen closes; a failed result, meaning it closed without
            // applying, leaves the item untouched.
            var picked = await parameter.WaitForResultAsync();
            if (picked.IsSuccess)
                parameter.Item.SelectedItem = picked.Value;
        }

        public async Task PickMultiCheck(ProductMultiCheckFilterViewModel.Parameter parameter)
        {
            // Works like PickRadio; assigning SelectedItems raises a filter change, which leads to
            // a refresh.
            var picked = await parameter.WaitForResultAsync();
            if (picked.IsSuccess)
                parameter.Item.SelectedItems = picked.Value;
        }

        /// <summary>
        /// Items call this when their choice changes; it is ignored while restoring.
        /// </summary>
        public void OnFilterChanged(BaseProductFilterItemViewModel filter)
        {
            if (!_restoring)
                RunTask(Refresh());
        }

        public override void Dispose()
        {
            base.Dispose();
            // TrySetResult does nothing when the source is already completed, so disposing twice
            // doesn't throw.
            Argument.TaskCompletionSource.TrySetResult(_applied
                ? new Selection(Chosen(), Filters.Select(f => f.GetUsage()).ToList())
                : null);
        }

        /// <summary>
        /// Builds the request dictionary from the items that have a choice; keys must be unique
        /// across items, since ToDictionary rejects duplicates.
        /// </summary>
        private IReadOnlyDictionary<string, object> Chosen() => Filters
            .Select(f => f.GetSelectedFilter())
            .Where(f => f != null)
            .ToDictionary(f => f.Item1, f => f.Item2);

        /// <summary>
        /// The server's filters for the current choice: each item takes its refreshed options.
        /// </summary>
        private async Task Refresh()
        {
            var result = await Request(Chosen());
            if (result.IsFailure)
                return;

            foreach (var filter in Filters)
            {
                // Matching is by filter code; an item the server no longer returns keeps its
                // previous options.
                var fresh = result.Value.Filters.FirstOrDefault(f => f.Code == filter.Code);
                if (fresh != null)
                    filter.SetFilter(fresh);
            }
        }

        /// <summary>
        /// Every server call goes through here: the waiting flag is set around it, and the product
        /// counter changes only on success.
        /// </summary>
        private async Task<Result<ProductFilterResult, Base.Errors.Domain.DomainError>> Request(IReadOnlyDictionary<string, object> chosen)
        {
            IsWaitingForResponse = true;
            var result = await _productsManager.GetFiltersAsync(Argument.CategoryCode,
                new FilterRequestDto(chosen ?? new Dictionary<string, object>()));
            IsWaitingForResponse = false;
            if (result.IsSuccess)
                ProductCounter = result.Value.ProductCounter;
            return result;
        }

        /// <summary>
        /// Maps each server filter type to its item view model, with this screen as the observer;
        /// unknown types give null.
        /// </summary>
        private BaseProductFilterItemViewModel Create(ProductFilter filter) => filter.Type switch
        {
            ProductFilterType.Check => new ProductCheckFilterItemViewModel(this, filter),
            ProductFilterType.MultiCheck => new ProductMultiCheckFilterItemViewModel(this, filter),
            ProductFilterType.Radio => new ProductRadioFilterItemViewModel(this, filter),
            ProductFilterType.Range => new ProductRangeFilterItemViewModel(this, filter),
            _ => null
        };
    }
}
