using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels.Abstract;
using Xamarin.Essentials;

namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    /// <summary>
    /// The address screen's working choice of method, city and store, until it is saved.
    /// </summary>
    public interface IAddressContext
    {
        ReceivingMethodItemViewModel SelectedReceivingMethod { get; }

        /// <summary>
        /// Loads cities and stores (nearest first when the location is known) and starts on the
        /// active store's city and store.
        /// </summary>
        Task SetupShopsAndCities(ReceivingMethod receivingMethod, Location location);

        void SetReceivingMethod(ReceivingMethod receivingMethod);

        void SetCity(int position);

        void SetStore(StoreItemViewModel store);

        IEnumerable<StoreItemViewModel> GetStores(ReceivingMethod receivingMethod);
    }
}
