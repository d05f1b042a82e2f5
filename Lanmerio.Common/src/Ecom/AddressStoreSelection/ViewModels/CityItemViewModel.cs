/*
 * Selected goes through SetProperty for change notification, while the constructor writes the
 * field directly, so nothing is raised for the starting value.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels
{
    /// <summary>
    /// A city row of the city selector.
    /// </summary>
    public class CityItemViewModel : NotifyPropertyChanged
    {
        private bool _selected;

        public CityItemViewModel(string name, bool selected)
        {
            Name = name;
            _selected = selected;
        }

        public string Name { get; }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }
    }
}
