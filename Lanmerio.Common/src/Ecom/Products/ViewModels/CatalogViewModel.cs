/*
 * The catalog screen model loads the top categories through the category manager, wraps them as
 * item view models, lets the highlight use case mark them, and then swaps them into a bindable
 * collection. State tracks the progress, error, empty and content phases. Start loads without
 * forcing a refresh; Retry and store changes force one. Subcategories share the same flat list,
 * placed right after their parent, so unfolding and folding work by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Address;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Home;

namespace Lanmerio.Common.Ecom.Products.ViewModels
{
    /// <summary>
    /// The catalog tab: the receiving method on top and the top categories of the active store. A
    /// category with subcategories unfolds them below itself; any other opens its products.
    /// </summary>
    public class CatalogViewModel : ScreenViewModel
    {
        private readonly ICategoryManager _categoryManager;
        private readonly IErrorTranslator _errorTranslator;
        private readonly HighlightCategoriesUseCase _highlightCategories;
        private VisualState _state;
        private string _errorMessage = string.Empty;

        public CatalogViewModel(ICategoryManager categoryManager,
            IErrorTranslator errorTranslator,
            IEcomContext ecomContext,
            HighlightCategoriesUseCase highlightCategories,
            Func<ScreenViewModel, ReceiveMethodSelectElementViewModel> receiveMethodVMFactory)
        {
            _categoryManager = categoryManager;
            _errorTranslator = errorTranslator;
            _highlightCategories = highlightCategories;
            // The receive-method element gets this screen as its owner and is added to
            // ElementViewModels.
            ElementViewModels.Add(ReceiveMethodViewModel = receiveMethodVMFactory(this));

            // Each store has its own assortment, so the categories follow the active store.
            ecomContext.OnPropertyChanges(x => x.ActiveStore)
                .Subscribe(_ => Load(true).SafeFireAndForget())
                .AddTo(CloseDisposable);
        }

        protected override string ScreenName => "Catalog";

        public ReceiveMethodSelectElementViewModel ReceiveMethodViewModel { get; }

        public ObservableRangeCollection<CategoryItemViewModel> Categories { get; } =
            new ObservableRangeCollection<CategoryItemViewModel>();

        public string Title => "Каталог";

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        public UICommand<ProductsViewModel.Parameter> OpenProductsCommand { get; } =
            new UICommand<ProductsViewModel.Parameter>();

        public override async Task Start()
        {
            await base.Start().ConfigureAwait(false);
            await Load(false).ConfigureAwait(false);
        }

        public void Retry() => Load(true).SafeFireAndForget();

        public void SelectCategory(CategoryItemViewModel item)
        {
            // Subcategory rows, and categories whose child list is null or empty, open their
            // products directly instead of unfolding.
            if (item is SubCategoryItemViewModel || item.Categories == null || !item.Categories.Any())
            {
                OpenProductsCommand.Trigger(new ProductsViewModel.Parameter(item.Category));
                return;
            }

            var index = Categories.IndexOf(item);
            if (item.IsExpanded)
            {
                // Folding removes the run of subcategory rows right after the parent, and
                // TakeWhile stops at the next top-level row. ToList collects the run before the
                // collection is changed. Example: a parent at index 2 with three children removes
                // indices 3 to 5.
                Categories.RemoveRange(Categories.Skip(index + 1).TakeWhile(x => x is SubCategoryItemViewModel).ToList());
            }
            else
            {
                // Each child is wrapped together with its parent's category and inserted directly
                // below the parent.
                Categories.InsertRange(index + 1, item.Categories.Select(c => new SubCategoryItemViewModel(c, item.Category)));
            }
            // The flag flips after the list change, so it tells which branch the next tap takes.
            item.IsExpanded = !item.IsExpanded;
        }

        private async Task Load(bool forceRefresh)
        {
            // State goes to InProgress before each request and ends in Error, Empty or Default.
            State = VisualState.InProgress;
            var result = await _categoryManager.GetTopCategories(forceRefresh).ConfigureAwait(false);
            if (result.IsFailure)
            {
                (_, ErrorMessage) = _errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            // A null value counts as no categories, so the screen ends in Empty instead of
            // failing.
            var items = (result.Value ?? new List<Category>()).Select(c => new CategoryItemViewModel(c)).ToList();
            // Highlighting runs on the new list before it is published, so the view never gets
            // unmarked items.
            _highlightCategories.Execute(items);
            Categories.ReplaceRange(items);
            State = items.Any() ? VisualState.Default : VisualState.Empty;
        }
    }
}
