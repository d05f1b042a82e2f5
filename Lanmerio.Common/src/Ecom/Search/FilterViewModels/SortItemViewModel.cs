/*
 * Holds one sort option with a fixed title and server value and a selection flag that notifies
 * bound views when it changes.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Ecom.Search.FilterViewModels
{
    /// <summary>
    /// One sort option of the search results; Value is what the server gets.
    /// </summary>
    public sealed class SortItemViewModel : BaseItemViewModel
    {
        private bool _isSelected;

        public SortItemViewModel(string title, string value, bool isSelected)
        {
            Title = title;
            Value = value;
            _isSelected = isSelected;
        }

        public string Title { get; }

        public string Value { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // An equal value returns early, so setting the same selection again raises no
                // notification.
                if (_isSelected == value) return;
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }
    }
}
