/*
 * Lists the current search's filters in a ListView whose adapter binds each row to its filter view
 * model. While a request is pending, the list is disabled and a loading view is shown. Apply
 * triggers the view model's command, and its close command pops this fragment. Multi-check and
 * radio filters each carry their own open command, which shows the matching dialog fragment.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Search;
using Lanmerio.Common.Ecom.Search.FilterViewModels;
using EBind;

namespace Lanmerio.Android.Catalog.Search
{
    /// <summary>
    /// The filters of the current search, one row per filter; a multi-choice or single-choice row
    /// opens its dialog. Apply searches again with the edited filters and closes the screen.
    /// </summary>
    internal class SearchFiltersFragment : BaseToolbarFragment<SearchFiltersViewModel>
    {
        /// <summary>
        /// The view model is built from the factory alone; this screen reads no navigation
        /// parameter.
        /// </summary>
        public SearchFiltersFragment(Func<SearchFiltersViewModel> newViewModel) : base(f => newViewModel())
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_search_filters;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var filtersView = view.RequireView<ListView>(Resource.Id.filtersListView);
            var waitingView = view.RequireView(Resource.Id.loadingView);
            var applyButton = view.RequireView<Button>(Resource.Id.applyButton);

            ToolbarTitle = ViewModel.Title;
            applyButton.Text = ViewModel.ApplyText;

            filtersView.Adapter = new SearchFiltersListViewAdapter(RequireContext(), ViewModel, ViewModel.Filters, ViewLifecycleOwner);

            // The list's Enabled is the negation of IsWaitingForResponse, so the filters cannot be
            // edited while the loading view is up.
            new EBinding
            {
                () => waitingView.SetVisibility(ViewModel.IsWaitingForResponse),
                () => filtersView.Enabled == !ViewModel.IsWaitingForResponse,
                { applyButton, nameof(View.Click), () => ViewModel.ApplyCommand.Trigger() }
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // The loop runs once, at view creation, over the filters present then. Each
            // multi-check filter's command wraps the filter it emits in a parameter and shows the
            // multi-check dialog.
            foreach (var filter in ViewModel.Filters.OfType<MultiCheckFilterItemViewModel>())
            {
                filter.OpenMulticheckCommand.SafeSubscribe(
                    f => Show<SearchProductsFilterMulticheckFragment, SearchMultiCheckFilterViewModel.Parameter>(
                        new SearchMultiCheckFilterViewModel.Parameter(f)), ViewLifecycleOwner);
            }

            // The same applies to radio filters, whose command opens the radio dialog.
            foreach (var filter in ViewModel.Filters.OfType<RadioFilterItemViewModel>())
            {
                filter.OpenRadioCommand.SafeSubscribe(
                    f => Show<SearchProductsFilterRadioFragment, SearchRadioFilterViewModel.Parameter>(
                        new SearchRadioFilterViewModel.Parameter(f)), ViewLifecycleOwner);
            }

            ViewModel.CloseCommand.SafeSubscribe(_ => ParentFragmentManager.PopBackStack(), ViewLifecycleOwner);
        }
    }
}
