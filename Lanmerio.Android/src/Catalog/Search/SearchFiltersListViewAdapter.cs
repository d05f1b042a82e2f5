/*
 * Creates the row view for each search filter by choosing a view class from the runtime type of
 * the item's view model. The four known filter kinds (check, range, multi-check, radio) each get a
 * newly built view. That view is bound to the item, to the shared SearchFiltersViewModel and to
 * the view lifecycle owner, so its subscriptions follow the hosting view. Any other item type gets
 * an empty plain View, so the list still gets an entry without crashing.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.Lifecycle;
using Lanmerio.Android.Catalog.Search.FilterItemViews;
using Lanmerio.Android.Common;
using Lanmerio.Common.Ecom.Search;
using Lanmerio.Common.Ecom.Search.FilterViewModels;

namespace Lanmerio.Android.Catalog.Search
{
    public class SearchFiltersListViewAdapter : VariableItemsListViewAdapter<SearchFiltersViewModel, BaseFilterItemViewModel>
    {
        /// <summary>
        /// Only forwards its arguments; the base class stores the context, view model, items and
        /// lifecycle owner that GetViewFromType reads.
        /// </summary>
        public SearchFiltersListViewAdapter(Context context, SearchFiltersViewModel viewModel, ICollection<BaseFilterItemViewModel> itemViewModels, ILifecycleOwner viewLifecycleOwner)
            : base(context, viewModel, itemViewModels, viewLifecycleOwner)
        {

        }

        /// <summary>
        /// Cases are matched top to bottom, so if one item type derives from another, the first
        /// matching case wins. Each call builds a new view, and no view is reused here.
        /// </summary>
        protected override View GetViewFromType(ViewGroup container, BaseFilterItemViewModel itemViewModel)
        {
            switch (itemViewModel)
            {
                case CheckFilterItemViewModel itemViewModelCheck:
                    {
                        var view = new CheckFilterItemView(_context);
                        view.Bind(itemViewModelCheck, ViewModel, _viewLifecycleOwner);
                        return view;
                    }

                case RangeFilterItemViewModel itemViewModelRange:
                    {
                        var view = new RangeFilterItemView(_context);
                        view.Bind(itemViewModelRange, ViewModel, _viewLifecycleOwner);
                        return view;
                    }

                case MultiCheckFilterItemViewModel itemViewModelMulticheck:
                    {
                        var view = new MulticheckFilterItemView(_context);
                        view.Bind(itemViewModelMulticheck, ViewModel, _viewLifecycleOwner);
                        return view;
                    }

                case RadioFilterItemViewModel itemViewModelRadio:
                    {
                        var view = new RadioFilterItemView(_context);
                        view.Bind(itemViewModelRadio, ViewModel, _viewLifecycleOwner);
                        return view;
                    }
            }

            // An item of any unmatched type is shown as an empty View instead of causing an error.
            return new View(_context);
        }
    }
}
