using Lanmerio.Common.Base;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// A row of a single-choice list: the item and whether it is the chosen one.
    /// </summary>
    public class SelectionItemViewModel<T> : NotifyPropertyChanged
    {
        private bool _selected;

        public SelectionItemViewModel(T item)
        {
            Item = item;
        }

        public T Item { get; }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }
    }
}
