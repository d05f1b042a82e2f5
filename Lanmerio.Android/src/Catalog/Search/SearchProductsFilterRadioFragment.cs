/*
 * Shows a single-select search filter as a dialog. It uses the same dialog layout, view lookups
 * and bindings as the multi-check version, but with a radio cell layout. It also keeps a single
 * SelectedItemCode instead of a collection. The view model comes from the navigation parameter.
 * Buttons map to close, clear and apply commands, and CloseCommand dismisses the dialog. Each row
 * is checked when its option code equals SelectedItemCode. The row title is highlighted for the
 * current query, and a row tap passes that row to ToggleOptionCommand.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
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
    class SearchProductsFilterRadioFragment : BaseDialogFragment<SearchRadioFilterViewModel>
    {
        public override int Theme => Resource.Style.TransparentDialogTheme;
        /// <summary>
        /// Shares the multi-check dialog layout, so every id looked up in OnViewCreated must exist
        /// in that layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.SearchFilterMulticheckDialog;

        public SearchProductsFilterRadioFragment(Func<SearchRadioFilterViewModel.Parameter, SearchRadioFilterViewModel> newViewModel)
            : base(f => newViewModel(f.RequireNavParam<SearchRadioFilterViewModel.Parameter>()))
        {
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);

            // Resizing for the soft keyboard keeps the list and apply button visible while the
            // search field has focus.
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

            // The SearchView's inner EditText is bound directly so its text stays in sync with
            // SearchQuery.
            var searchViewText = searchView.RequireView<EditText>(Resource.Id.search_src_text);
            var notFoundText = view.RequireView<TextView>(Resource.Id.searchNotFoundText);

            var adapter = new ObservableRecyclerAdapter<SearchRadioFilterViewModel.RadioItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.SearchFilterRadioCell,
                DataSource = ViewModel.Options,
                BindViewHolderDelegate = OnBind
            };

            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.SetAdapter(adapter);

            title.Text = ViewModel.Title;
            resetText.Text = ViewModel.ResetText;
            applyButton.Text = ViewModel.ApplyText;
            notFoundText.Text = ViewModel.NotFoundText;

            var binding = new EBind.EBinding();
            // The adapter is pointed at the new collection whenever the view model replaces
            // Options.
            binding.Add(() => adapter.DataSource == ViewModel.Options);
            binding.Add(() => notFoundText.Visibility == ViewModel.NotFound.ToVisibility());

            binding.Add(closeButton, nameof(closeButton.Click), ViewModel.CloseCommand.Trigger);
            binding.Add(resetText, nameof(resetText.Click), ViewModel.ClearOptionCommand.Trigger);
            binding.Add(applyButton, nameof(applyButton.Click), ViewModel.ApplyCommand.Trigger);

            // The flag makes the next binding two-way, so search text and SearchQuery update each
            // other.
            binding.Add(EBind.EqualityFlag.TwoWay);
            binding.Add(() => searchViewText.Text == ViewModel.SearchQuery);

            binding.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The close command dismisses the dialog, and the subscription lasts only as long as
            // the view lifecycle.
            ViewModel.CloseCommand.SafeSubscribe(_ => Dismiss(), ViewLifecycleOwner);
        }

        private void OnBind(CachingViewHolder vh, SearchRadioFilterViewModel.RadioItemViewModel vm, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            // SearchFilterRadioCell must contain a CheckBox-compatible view with id cb_selected,
            // or this lookup fails.
            var checkbox = vh.RequireCachedView<CheckBox>(Resource.Id.cb_selected);
            var count = vh.RequireCachedView<TextView>(Resource.Id.count);
            var stub = vh.RequireCachedView<View>(Resource.Id.stub);

            stub.Visibility = vm.Option.Disabled.ToVisibility();
            count.Text = vm.Count;

            // Every row re-evaluates on each SelectedItemCode change, so the previous choice
            // unchecks itself. For example, if the selection moves from "a" to "b", row "a"
            // becomes false and row "b" becomes true. StartWithDefault sets the initial state.
            ViewModel.OnPropertyChanges(x => x.SelectedItemCode)
                .ObserveOn(MainThread.Scheduler)
                .StartWithDefault()
                .Subscribe(_ => checkbox.Checked = ViewModel.SelectedItemCode == vm.Option.Code)
                .AddTo(disposable);

            // The title is redrawn with the query in bold when bound and after each SearchQuery
            // change.
            ViewModel.OnPropertyChanges(x => x.SearchQuery)
                .StartWithDefault()
                .PerformDebouncingTask(_ =>
                {
                    checkbox.SetBoldSpan(Context, vm.Title, ViewModel.SearchQuery);
                    return Task.CompletedTask;
                })
                .Subscribe()
                .AddTo(disposable);

            // Tapping anywhere on the row sends this row's item to ToggleOptionCommand, which
            // decides the new selection.
            new EBind.EBinding
            {
                { vh.ItemView, nameof(vh.ItemView.Click), () => ViewModel.ToggleOptionCommand.Trigger(vm) }
            }
            .AddTo(disposable);
        }
    }
}
