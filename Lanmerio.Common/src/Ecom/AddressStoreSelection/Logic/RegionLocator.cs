/*
 * Maps a device location or an address to a position in the address context's city list, using the
 * FIAS ids of the address's region and city. A location is first turned into an address by the
 * geolocation use case. Positions are null, not -1, when nothing matches or the address context
 * has not been set up.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.Address.Models;
using Lanmerio.Common.Extensions;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.Logic
{
    /// <summary>
    /// Finds which of the address screen's cities a location or an address lies in.
    /// </summary>
    public class RegionLocator
    {
        private readonly GeolocateAddressUseCase _geolocateAddressUseCase;
        private readonly IAddressContext _addressContext;
        private readonly IEcomContext _ecomContext;

        public RegionLocator(GeolocateAddressUseCase geolocateAddressUseCase, IAddressContext addressContext, IEcomContext ecomContext)
        {
            _geolocateAddressUseCase = geolocateAddressUseCase;
            _addressContext = addressContext;
            _ecomContext = ecomContext;
        }

        public async Task<int?> GetSelectedRegionPosition(Result<Location, DomainError> location)
        {
            if (location.IsFailure)
                return null;

            // The geolocated address goes through the address overload, so both paths share one
            // matching rule.
            return await GetSelectedRegionPosition(await _geolocateAddressUseCase.Execute(location));
        }

        public Task<int?> GetSelectedRegionPosition(Result<DeliveryAddress, DomainError> address)
        {
            // AllCities is read from the current receiving-method view model, so this returns null
            // before SetupShopsAndCities has run.
            var cities = _addressContext.SelectedReceivingMethod?.AllCities;
            if (address.IsFailure || address.Value == null || cities == null)
                return Task.FromResult<int?>(null);

            var index = cities.FindIndex(c => Contains(c, address.Value));
            return Task.FromResult<int?>(index < 0 ? null : index);
        }

        /// <summary>
        /// A saved delivery address outside the selected city must be entered again.
        /// </summary>
        public bool NeedToEmptyAddress(ReceivingMethod receivingMethod)
        {
            var city = _addressContext.SelectedReceivingMethod?.SelectedCity;
            var address = _ecomContext.DeliveryAddress;
            // Returns false when no city is selected or no address is saved, so nothing is cleared
            // in those cases.
            return receivingMethod.IsDelivery() && city != null && address != null && !Contains(city, address);
        }

        private static bool Contains(City city, DeliveryAddress address)
        {
            // Either id may match the city's own FIAS id or one of its child ids, ignoring case. A
            // null CityGuid is skipped, so an address matched only by its region still counts.
            var ids = new[] { address.RegionGuid.ToString(), address.CityGuid?.ToString() };
            return ids.Any(id => id != null && (string.Equals(city.FiasId, id, StringComparison.OrdinalIgnoreCase)
                                                || (city.ChildFiasIds?.Contains(id, StringComparer.OrdinalIgnoreCase) ?? false)));
        }
    }
}
