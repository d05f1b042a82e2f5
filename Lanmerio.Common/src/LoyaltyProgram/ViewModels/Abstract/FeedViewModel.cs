using System.Collections.ObjectModel;
using Lanmerio.Common.Base;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Abstract
{
    /// <summary>
    /// A screen showing a list of feed rows that is loaded once.
    /// </summary>
    public abstract class FeedViewModel<TItem> : ScreenViewModel
        where TItem : FeedItemViewModel
    {
        private bool _isDataLoaded;

        public ObservableRangeCollection<TItem> ItemsCollection { get; } = new ObservableRangeCollection<TItem>();

        public bool IsDataLoaded
        {
            get => _isDataLoaded;
            protected set => SetProperty(ref _isDataLoaded, value);
        }

        /// <summary>
        /// True only after a load that gave no rows, so the empty view does not flash while
        /// loading.
        /// </summary>
        public bool IsEmpty => IsDataLoaded && ItemsCollection.Count == 0;
    }
}
