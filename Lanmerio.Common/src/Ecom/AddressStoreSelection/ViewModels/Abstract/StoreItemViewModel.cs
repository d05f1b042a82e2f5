/*
 * A store row whose Selected flag notifies bindings when it changes.
 */
using System.ComponentModel;
using Lanmerio.Common.Ecom.Address.Models;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels.Abstract
{
    /// <summary>
    /// A store row of the address screen; Selected marks the chosen one.
    /// </summary>
    public class StoreItemViewModel : INotifyPropertyChanged
    {
        private bool _selected;

        public StoreItemViewModel(Store store, bool selected)
        {
            Store = store;
            _selected = selected;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Store Store { get; }

        public bool Selected
        {
            get => _selected;
            set
            {
                // Setting the same value raises no event, and the constructor sets the field
                // directly, so the initial value is never announced.
                if (_selected == value)
                    return;

                _selected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
            }
        }
    }
}
