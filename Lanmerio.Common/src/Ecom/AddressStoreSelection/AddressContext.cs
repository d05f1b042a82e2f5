/*
 * Holds the cities and stores loaded for the address screen, and the ReceivingMethodItemViewModel
 * that records the user's current city and store choice. SetupShopsAndCities must run first. Until
 * then SelectedReceivingMethod is null, so the setters do nothing and GetStores returns an empty
 * sequence. Switching the method builds a new view model over the same lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels.Abstract;
using Xamarin.Essentials;

namespace Lanmerio.Common.Ecom.AddressStoreSelection
{
    public class AddressContext : IAddressContext
    {
        private readonly IStoreService _storeService;
        private readonly IEcomContext _ecomContext;
        private List<City> _cities = new List<City>();
        private IReadOnlyList<Store> _stores = new List<Store>();

        public AddressContext(IStoreService storeService, IEcomContext ecomContext)
        {
            _storeService = storeService;
            _ecomContext = ecomContext;
        }

        public ReceivingMethodItemViewModel SelectedReceivingMethod { get; private set; }

        public async Task SetupShopsAndCities(ReceivingMethod receivingMethod, Location location)
        {
            var cities = await _storeService.Cities();
            var stores = await _storeService.Stores(location?.Latitude, location?.Longitude);
            // A failed load leaves an empty list rather than an error, so the screen opens with no
            // cities or no stores.
            _cities = cities.IsSuccess ? cities.Value.ToList() : new List<City>();
            _stores = stores.IsSuccess ? stores.Value.ToList() : new List<Store>();

            SelectedReceivingMethod = new ReceivingMethodItemViewModel(receivingMethod, _cities, _stores);
            var activeStore = _ecomContext.ActiveStore;
            // The active store's city is preselected. If there is no active store or its city is
            // not in the list, the default city is used; with no default, FindIndex gives -1 and
            // no city is selected.
            var cityPosition = activeStore == null ? -1 : _cities.IndexOf(activeStore.City);
            SelectedReceivingMethod.SelectCity(cityPosition >= 0 ? cityPosition : _cities.FindIndex(c => c.IsDefault));
            if (activeStore != null)
            {
                // The freshly loaded copy of the active store, matched by Id, is preferred over
                // the context's copy, and it is marked selected.
                SelectedReceivingMethod.SelectStore(new StoreItemViewModel(_stores.FirstOrDefault(s => s.Id == activeStore.Id) ?? activeStore, true));
            }
        }

        /// <summary>
        /// The new method keeps the city and store chosen so far.
        /// </summary>
        public void SetReceivingMethod(ReceivingMethod receivingMethod)
        {
            var previous = SelectedReceivingMethod;
            SelectedReceivingMethod = new ReceivingMethodItemViewModel(receivingMethod, _cities, _stores);
            // With no earlier view model, the position falls back to -1 and the store to null.
            SelectedReceivingMethod.SelectCity(previous?.SelectedCityPosition ?? -1);
            SelectedReceivingMethod.SelectStore(previous?.SelectedStore);
        }

        /// <summary>
        /// Before setup these calls do nothing, because SelectedReceivingMethod is null.
        /// </summary>
        public void SetCity(int position) => SelectedReceivingMethod?.SelectCity(position);

        public void SetStore(StoreItemViewModel store) => SelectedReceivingMethod?.SelectStore(store);

        public IEnumerable<StoreItemViewModel> GetStores(ReceivingMethod receivingMethod) =>
            SelectedReceivingMethod?.GetStores(receivingMethod) ?? Enumerable.Empty<StoreItemViewModel>();
    }
}
