/*
 * Keeps a city position and a store for one receiving method over the stores shared with the
 * address context, and filters those stores by city and by what each store offers. The selections
 * are plain setters with no checks. SelectedCity turns an out-of-range position into null, and
 * when no city is selected every store counts as the city's.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels.Abstract
{
    /// <summary>
    /// The address screen's choice for one receiving method: the city and the store.
    /// </summary>
    public class ReceivingMethodItemViewModel
    {
        private readonly IReadOnlyList<Store> _stores;

        public ReceivingMethodItemViewModel(ReceivingMethod receivingMethod, List<City> allCities, IReadOnlyList<Store> stores)
        {
            ReceivingMethod = receivingMethod;
            AllCities = allCities;
            _stores = stores;
        }

        public ReceivingMethod ReceivingMethod { get; }

        public List<City> AllCities { get; }

        public int SelectedCityPosition { get; private set; } = -1;

        /// <summary>
        /// For example, position 3 with two cities, or position -1, gives null.
        /// </summary>
        public City SelectedCity => SelectedCityPosition >= 0 && SelectedCityPosition < AllCities.Count ? AllCities[SelectedCityPosition] : null;

        public StoreItemViewModel SelectedStore { get; private set; }

        /// <summary>
        /// The selected city's default store, or its first store.
        /// </summary>
        public StoreItemViewModel DefaultStore
        {
            get
            {
                var cityStores = StoresOfCity().ToList();
                var store = cityStores.FirstOrDefault(s => s.IsDefaultInCity) ?? cityStores.FirstOrDefault();
                // Built anew on each read, so the Selected flag reflects SelectedStore at that
                // moment.
                return store == null ? null : new StoreItemViewModel(store, store.Id == SelectedStore?.Store.Id);
            }
        }

        public void SelectCity(int position)
        {
            SelectedCityPosition = position;
        }

        public void SelectStore(StoreItemViewModel store)
        {
            SelectedStore = store;
        }

        /// <summary>
        /// The selected city's stores that offer the method.
        /// </summary>
        public IEnumerable<StoreItemViewModel> GetStores(ReceivingMethod receivingMethod) =>
            StoresOfCity()
                .Where(s => Offers(s, receivingMethod))
                .Select(s => new StoreItemViewModel(s, s.Id == SelectedStore?.Store.Id))
                .ToList();

        /// <summary>
        /// A store must be chosen; for delivery also an address, and the store must offer the
        /// chosen delivery kind.
        /// </summary>
        public bool IsSaveButtonEnabled(ReceivingMethod chosenDeliveryMethod, string address)
        {
            if (SelectedStore == null)
                return false;

            // On a delivery screen the chosen delivery kind is checked, not this view model's
            // method. With ReceivingMethod Delivery and chosenDeliveryMethod ExpressDelivery, the
            // store needs HasExpressDeliveryWithTimePeriod.
            if (ReceivingMethod.IsDelivery())
                return !string.IsNullOrWhiteSpace(address) && Offers(SelectedStore.Store, chosenDeliveryMethod);

            // RegionDefault accepts any selected store.
            return ReceivingMethod == ReceivingMethod.RegionDefault || Offers(SelectedStore.Store, ReceivingMethod);
        }

        private IEnumerable<Store> StoresOfCity() =>
            SelectedCity == null ? _stores : _stores.Where(s => Equals(s.City, SelectedCity));

        private static bool Offers(Store store, ReceivingMethod receivingMethod) =>
            receivingMethod switch
            {
                ReceivingMethod.Delivery => store.HasDelivery,
                ReceivingMethod.ExpressDelivery => store.HasExpressDeliveryWithTimePeriod,
                ReceivingMethod.Pickup => store.HasStorePickUp,
                ReceivingMethod.CarPickup => store.HasCarPickup,
                _ => true
            };
    }
}
