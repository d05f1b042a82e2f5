/*
 * Turns the device's current position into a delivery address. The first overload asks
 * ILocationProvider for a location, which may prompt for permission. The second overload turns a
 * location result into a Coordinate and resolves it through AddressRepository.Locate. Failures at
 * either step are passed through unchanged.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Addresses
{
    public class GeolocateAddressUseCase
    {
        private readonly AddressRepository _addressRepository;
        private readonly ILocationProvider _locationProvider;

        public GeolocateAddressUseCase(
            AddressRepository addressRepository,
            ILocationProvider locationProvider)
        {
            _addressRepository = addressRepository;
            _locationProvider = locationProvider;
        }

        /// <summary>
        /// Hands the provider's result, success or failure, to the overload below, so both entry
        /// points share one path.
        /// </summary>
        public async Task<Result<DeliveryAddress, DomainError>> Execute(bool askPermission = true,
            GeolocationAccuracy geolocationAccuracy = GeolocationAccuracy.High,
            TimeSpan? timeout = null)
        {
            Result<Location, DomainError> location = await _locationProvider.GetLocation(askPermission, geolocationAccuracy, timeout);    
            return await Execute(location);
        }
        
        /// <summary>
        /// Callers holding a location result from elsewhere can call this overload directly.
        /// </summary>
        public async Task<Result<DeliveryAddress, DomainError>> Execute(Result<Location, DomainError> location)
        {
            if (location.IsFailure)
            {
                return  Result.Failure<DeliveryAddress, DomainError>(location.Error);
            }

            // Xamarin.Essentials gives double coordinates. They are narrowed to float because
            // Coordinate stores floats.
            var lat = (float) location.Value.Latitude;
            var lon = (float) location.Value.Longitude;

            var coordinate = new Coordinate(lat, lon);

            var result = await _addressRepository.Locate(coordinate);

            // On success, the bare DeliveryAddress converts implicitly to a successful Result.
            return result.IsFailure
                ? Result.Failure<DeliveryAddress, DomainError>(result.Error)
                : result.Value;
        }
    }
}
