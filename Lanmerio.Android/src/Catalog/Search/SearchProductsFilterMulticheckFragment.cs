/*
 * Shows a multi-select search filter as a dialog: a searchable list of options with checkboxes,
 * plus close, reset and apply actions. The view model is built from the navigation parameter.
 * OnViewCreated finds the views, fills in the static texts and binds the options list, the
 * not-found label and the search text to the view model. The buttons are routed to the view
 * model's commands, and CloseCommand dismisses the dialog. Each row's checkbox reflects whether
 * its option code is in SelectedItemCodes. The row title is re-highlighted whenever SearchQuery
 * changes, and tapping the row toggles the option through a command.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common;
using Lanmerio.Common.Ecom.Search;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Lanmerio.Android.Catalog.Search
{
    class SearchProductsFilterMulticheckFragment : BaseDialogFragment<SearchMultiCheckFilterViewModel>
    {
        public override int Theme => Resource.Style.TransparentDialogTheme;
        protected override int LayoutId => Resource.Layout.SearchFilterMulticheckDialog;

        public SearchProductsFilterMulticheckFragment(Func<SearchMultiCheckFilterViewModel.Parameter, SearchMultiCheckFilterViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<SearchMultiCheckFilterViewModel.Parameter>()))
        {
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);

            // AdjustResize shrinks the dialog window when the soft keyboard opens, so typing into
            // the search field leaves the list and apply button on screen.
            dialog.Window.SetSoftInputMode(SoftInput.AdjustResize);

            return dialog;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var title = view.RequireView<TextView>(Resource.Id.titleText);
            var closeButton = view.RequireView<ImageView>(Resource.Id.closeImage);
            var resetText = view.RequireView<TextView>(Resource.Id.resetText);
            var searchView = view.RequireView<SearchView>(Resource.Id.adHeaderSearchText);
            var recyclerView = view.RequireView<RecyclerView>(Resource.Id.resultLst);
            var applyButton = view.RequireView<Button>(Resource.Id.applyButton);

            // This is the SearchView's inner text field, found by the AndroidX id; binding to it
            // rather than to the SearchView lets its text sync with SearchQuery.
            var searchViewText = searchView.RequireView<EditText>(Resource.Id.search_src_text);
            var notFoundText = view.RequireView<TextView>(Resource.Id.searchNotFoundText);

            var adapter = new ObservableRecyclerAdapter<SearchMultiCheckFilterViewModel.MultiCheckItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.SearchFilterMulticeckCell,
                DataSource = ViewModel.Options,
                BindViewHolderDelegate = OnBind
            };

            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.SetAdapter(adapter);

            searchView.QueryHint = ViewModel.SearchPlaceholder;

            title.Text = ViewModel.Title;
            resetText.Text = ViewModel.ResetText;
            applyButton.Text = ViewModel.ApplyText;
            notFoundText.Text = ViewModel.NotFoundText;

            var binding = new EBind.EBinding();
            // If the view model replaces Options, for example after filtering by the query, the
            // adapter gets the new collection.
            binding.Add(() => adapter.DataSource == ViewModel.Options);
            binding.Add(() => notFoundText.Visibility == ViewModel.NotFound.ToVisibility());

            binding.Add(closeButton, nameof(closeButton.Click), ViewModel.CloseCommand.Trigger);
            binding.Add(resetText, nameof(resetText.Click), ViewModel.ClearOptionsCommand.Trigger);
            binding.Add(applyButton, nameof(applyButton.Click), ViewModel.ApplyCommand.Trigger);

            // The flag makes the binding that follows two-way: typing updates SearchQuery, and
            // changes to SearchQuery are written back into the field.
            binding.Add(EBind.EqualityFlag.TwoWay);
            binding.Add(() => searchViewText.Text == ViewModel.SearchQuery);

            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The subscription is tied to the view lifecycle, so it ends with the view even if the
            // dialog is recreated.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }

        private void OnBind(CachingViewHolder vh, SearchMultiCheckFilterViewModel.MultiCheckItemViewModel vm, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            var checkbox = vh.RequireCachedView<CheckBox>(Resource.Id.cb_selected);
            var count = vh.RequireCachedView<TextView>(Resource.Id.count);
            var stub = vh.RequireCachedView<View>(Resource.Id.stub);

            // The stub's visibility follows the option's Disabled flag.
            stub.Visibility = vm.Option.Disabled.ToVisibility();
            count.Text = vm.Count;

            // StartWithDefault emits once right away so the checkbox is correct on first bind.
            // After that, every change to SelectedItemCodes re-checks this row's code. For
            // example, adding code "x" checks only the row whose option code is "x".
            ViewModel.SelectedItemCodes.CollectionChangedAsObservable()
                .ObserveOn(MainThread.Scheduler)
                .StartWithDefault()
                .Subscribe(_ => checkbox.Checked = ViewModel.SelectedItemCodes.Contains(vm.Option.Code))
                .AddTo(disposable);

            // The title is redrawn with the current query highlighted in bold, starting with the
            // initial query and then after each change to SearchQuery.
            ViewModel.OnPropertyChanges(x => x.SearchQuery)
                .StartWithDefault()
                .PerformDebouncingTask(_ =>
                {
                    checkbox.SetBoldSpan(Context, vm.Title, ViewModel.SearchQuery);
                    return Task.CompletedTask;
                })
                .Subscribe()
                .AddTo(disposable);

            // A click anywhere on the row, not only on the checkbox, passes this row's item to
            // ToggleOptionCommand.
            new EBind.EBinding
            {
                { vh.ItemView, nameof(vh.ItemView.Click), () => ViewModel.ToggleOptionCommand.Trigger(vm) }
            }
            .AddTo(disposable);
        }
    }
}
