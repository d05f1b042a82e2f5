/*
 * Base list adapter that serves item view models from a collection and leaves building each row's
 * view to subclasses through GetViewFromType. Count and lookups read the collection directly, so
 * changes to it show up after the list is notified.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;

namespace Lanmerio.Android.Common
{
    public abstract class VariableItemsListViewAdapter<TViewModel, TItemViewModel> :
        BaseAdapter<TItemViewModel>
    {
        protected readonly Context _context;

        protected readonly ILifecycleOwner _viewLifecycleOwner;

        protected ICollection<TItemViewModel> ItemViewModels { get; set; }

        protected TViewModel ViewModel { get; set; }

        public VariableItemsListViewAdapter(
            Context context,
            TViewModel viewModel,
            ICollection<TItemViewModel> itemViewModels,
            ILifecycleOwner viewLifecycleOwner) {
            _context = context;
            ViewModel = viewModel;
            ItemViewModels = itemViewModels;
            _viewLifecycleOwner = viewLifecycleOwner;
        }

        /// <summary>
        /// ElementAtOrDefault returns the default value for an out-of-range position instead of
        /// throwing. It enumerates when the collection isn't an IList.
        /// </summary>
        public override TItemViewModel this[int position] {
            get {
                return ItemViewModels.ElementAtOrDefault(position);
            }
        }

        public override int Count {
            get {
                return ItemViewModels.Count;
            }
        }

        /// <summary>
        /// The position is used as the id, so ids are not stable when items are inserted or
        /// removed.
        /// </summary>
        public override long GetItemId(int position) {
            return position;
        }

        /// <summary>
        /// The convertView passed in is not reused. Every call asks the subclass for a view.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup container) {
            var viewModel = ItemViewModels.ElementAtOrDefault(position);
            if (viewModel is null) {
                // A missing or null item gives an empty placeholder view, so the list still
                // receives a non-null view.
                return new View(_context);
            }

            convertView = GetViewFromType(container, viewModel);

            return convertView;
        }

        protected abstract View GetViewFromType(ViewGroup container, TItemViewModel itemViewModel);
    }
}
