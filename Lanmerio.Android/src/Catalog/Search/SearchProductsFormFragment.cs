/*
 * Builds the search form from four lists: the user's history, autofill hints, popular queries and
 * category suggestions, each a RecyclerView over a view-model collection. Selecting an item,
 * removing a history item or clearing the history goes to the view model. The keyboard's search or
 * done action submits the current query. The form listens for the view model's close command to
 * pop itself and for its open-category command to push the products of a category.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Ecom.Search;
using EBind;

namespace Lanmerio.Android.Catalog.Search
{
    /// <summary>
    /// The search form: the query with its autofill hints, popular queries and categories, and the
    /// user's past queries. A submitted query goes to the results and closes the form; a category
    /// opens its products.
    /// </summary>
    internal class SearchProductsFormFragment : BaseFragment<SearchProductsFormViewModel>
    {
        /// <summary>
        /// The parameter is read from navigation with the null-forgiving operator and passed
        /// straight to the factory.
        /// </summary>
        public SearchProductsFormFragment(Func<SearchProductsFormViewModel.Parameter, SearchProductsFormViewModel> newViewModel)
            : base(f => newViewModel(f.NavParam<SearchProductsFormViewModel.Parameter>()!))
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_search_products_form;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var queryInput = view.RequireView<EditText>(Resource.Id.searchInput);
            var closeButton = view.RequireView(Resource.Id.closeButton);
            var historyLayout = view.RequireView(Resource.Id.historyLayout);
            var historyTitle = view.RequireView<TextView>(Resource.Id.historyTitleTextView);
            var clearHistoryButton = view.RequireView<Button>(Resource.Id.clearHistoryButton);
            var historyView = view.RequireView<RecyclerView>(Resource.Id.historyRecyclerView);

            queryInput.Hint = ViewModel.SearchPlaceholder;
            historyTitle.Text = ViewModel.HistoryTitle;
            clearHistoryButton.Text = ViewModel.ClearHistoryButton;

            historyView.SetLayoutManager(new LinearLayoutManager(Context));
            historyView.SetAdapter(new ObservableRecyclerAdapter<SearchFormHistoryItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_search_history,
                DataSource = ViewModel.History,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                {
                    holder.RequireCachedView<TextView>(Resource.Id.title).Text = item.Text;
                    var removeButton = holder.RequireCachedView<View>(Resource.Id.removeButton);
                    // The remove button's binding is added to the disposable handed in for this
                    // bind, not to the view's lifetime, so it belongs to this row's binding; the
                    // removal runs without being awaited.
                    new EBinding
                    {
                        { removeButton, nameof(View.Click), () => ViewModel.RemoveHistoryItem(item).SafeFireAndForget() }
                    }.AddTo(disposable);
                },
                ClickCallback = (holder, item, position) => ViewModel.SelectHistoryItem(item)
            });
            // The autofill, popular and category lists share one cell layout and differ only in
            // their source, the text shown and the select action; categories show CategoryName,
            // the others Text.
            SetupList(view.RequireView<RecyclerView>(Resource.Id.autofillsRecyclerView), ViewModel.Autofills,
                item => item.Text, ViewModel.SelectAutofill);
            SetupList(view.RequireView<RecyclerView>(Resource.Id.popularRecyclerView), ViewModel.PopularRecoms,
                item => item.Text, ViewModel.SelectPopular);
            SetupList(view.RequireView<RecyclerView>(Resource.Id.categoriesRecyclerView), ViewModel.CategoryRecoms,
                item => item.CategoryName, ViewModel.SelectCategory);

            // The input's text is tied to ViewModel.Query and the history block shows only while
            // IsHistoryVisible holds. Close pops the form, and clearing the history runs without
            // being awaited.
            new EBinding
            {
                () => queryInput.Text == ViewModel.Query,
                () => historyLayout.SetVisibility(ViewModel.IsHistoryVisible),
                { closeButton, nameof(View.Click), () => ParentFragmentManager.PopBackStack() },
                { clearHistoryButton, nameof(View.Click), () => ViewModel.ClearHistory().SafeFireAndForget() }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The handler is attached here, and the given lambda detaches it when the view is
            // destroyed, so the destroyed view's EditText keeps no handler pointing into this
            // fragment.
            queryInput.EditorAction += new DisposableDelegate<EventHandler<TextView.EditorActionEventArgs>>(
                    OnEditorAction, h => queryInput.EditorAction -= h)
                .AutoDisposeOnDestroy(ViewLifecycleOwner);

            ViewModel.CloseCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), ViewLifecycleOwner);
            ViewModel.OpenCategoryCommand.SafeSubscribe(
                p => NavigateTo<ProductsFragment, ProductsViewModel.Parameter>(p, true), ViewLifecycleOwner);
        }

        /// <summary>
        /// Both Search and Done submit; any other action leaves Handled false, so the EditText
        /// keeps its default behaviour for it.
        /// </summary>
        private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // The keyboard's search key submits the query.
            e.Handled = e.ActionId == ImeAction.Search || e.ActionId == ImeAction.Done;
            if (e.Handled)
            {
                ViewModel.SubmitCurrent();
            }
        }

        /// <summary>
        /// Fills one suggestion list with a vertical layout and an adapter that writes text(item)
        /// into the cell's title and passes the tapped item to select.
        /// </summary>
        private void SetupList<T>(RecyclerView list, IList<T> items, Func<T, string> text, Action<T> select)
        {
            list.SetLayoutManager(new LinearLayoutManager(Context));
            list.SetAdapter(new ObservableRecyclerAdapter<T, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.item_search_autofill,
                DataSource = items,
                BindViewHolderDelegate = (holder, item, position, disposable) =>
                    holder.RequireCachedView<TextView>(Resource.Id.title).Text = text(item),
                ClickCallback = (holder, item, position) => select(item)
            });
        }
    }
}
