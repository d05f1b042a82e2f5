/*
 * Resolves a geographic position for the app through Xamarin.Essentials, with fallbacks when the
 * device cannot supply one. GetGeoPosition asks for the last known location and logs each kind of
 * failure before returning null. GetDistanceFromLocationToPoint and GetGeoPositionOrDefault build
 * on it. Without a device position, the delivery address coordinate from the ecom context is used,
 * and failing that a fixed point in central Moscow. GetPositionSafe instead requests a fresh fix
 * and reports the outcome as a Result rather than null or an exception.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Logs;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Common.Location
{
    public class LocationService : ILocationService
    {
        private readonly ILogService _logService;
        private readonly IEcomContext _ecomContext;

        public LocationService(ILogService logService, IEcomContext ecomContext)
        {
            _logService = logService;
            _ecomContext = ecomContext;
        }

        /// <summary>
        /// Last-resort position, returned whenever neither the device nor the delivery address
        /// yields coordinates.
        /// </summary>
        private readonly Xamarin.Essentials.Location MoscowCenterLocation = new Xamarin.Essentials.Location(55.751244, 37.618423);

        public async Task<double> GetDistanceFromLocationToPoint(Xamarin.Essentials.Location placeLocation, DistanceUnits distanceUnits)
        {
            var location = await GetGeoPosition();

            if (location != null)
                return Xamarin.Essentials.Location.CalculateDistance(location, placeLocation, distanceUnits);
            
            // -1 signals that no device position was available, since real distances are never
            // negative.
            return -1;
        }

        public async Task<Xamarin.Essentials.Location> GetGeoPosition()
        {
            try
            {
                // This can also return null without throwing, for example when no location has
                // been cached yet.
                return await Geolocation.GetLastKnownLocationAsync();
            }
            catch (FeatureNotSupportedException)
            {
                _logService.LogError("GetLocation",
                    "Запрос геопозиции не поддерживается",
                    LogType.UserAction,
                    SystemType.MobileApp);
            }
            catch (FeatureNotEnabledException)
            {
                _logService.LogError("GetLocation", 
                    "Запрос геопозиции не доступен", 
                    LogType.UserAction, 
                    SystemType.MobileApp);
            }
            catch (PermissionException)
            {
                _logService.LogError("GetLocation", 
                    "Нет разрешения на запрос геопозиции", 
                    LogType.UserAction, 
                    SystemType.MobileApp);
            }
            catch (Exception ex)
            {
                // Any other failure is logged with its full exception text, and every failure
                // branch ends in a null return.
                _logService.LogError("GetLocation",
                    ex.ToString(),
                    LogType.UserAction, 
                    SystemType.MobileApp);
            }

            return null;
        }

        public async Task<Xamarin.Essentials.Location> GetGeoPositionOrDefault()
        {
            try
            {
                var position = await GetGeoPosition();

                if (position != null)
                    return position;
                else
                {
                    var culture = CultureInfo.InvariantCulture;

                    double lat;
                    double lon;

                    // Each coordinate is formatted with G20 in the invariant culture and then
                    // parsed back. If the context, address or coordinate is null, the text is
                    // null, TryParse fails and Moscow is used. Longitude is read only after
                    // latitude parses.
                    if (double.TryParse(_ecomContext?.DeliveryAddress?.Coordinate?.Lat.ToString("G20", culture),
                            NumberStyles.Float, culture, out lat) &&
                        double.TryParse(_ecomContext?.DeliveryAddress?.Coordinate?.Lon.ToString("G20", culture),
                            NumberStyles.Float, culture, out lon))
                    {
                        return new Xamarin.Essentials.Location(lat, lon);
                    }

                    return MoscowCenterLocation;
                }
            }
            catch (Exception)
            {
                // Failures while reading the context also end in the Moscow fallback.
                return MoscowCenterLocation;
            }
        }

        public async Task<Result<Xamarin.Essentials.Location>> GetPositionSafe(GeolocationRequest request, CancellationToken token)
        {
            try
            {
                // A fresh fix honouring the request and token is tried first, then the cached last
                // known location. Cancellation surfaces as an exception and becomes a failed
                // Result carrying its text.
                var location = await Geolocation.GetLocationAsync(request, token).ConfigureAwait(false)
                               ?? await Geolocation.GetLastKnownLocationAsync().ConfigureAwait(false);

                if (location == null)
                    return Result.Failure<Xamarin.Essentials.Location>("Not available");

                return Result.Success(location);
            }
            catch (Exception ex)
            {
                return Result.Failure<Xamarin.Essentials.Location>(ex.ToString());
            }
        }

        public Xamarin.Essentials.Location GetMoscowLocation() => MoscowCenterLocation;

        /// <summary>
        /// Follows the same fallback chain as GetGeoPositionOrDefault but skips the device, so it
        /// runs synchronously.
        /// </summary>
        public Xamarin.Essentials.Location GetDefaultPosition()
        {
            var culture = CultureInfo.InvariantCulture;

            double lat;
            double lon;
            
            if (double.TryParse(_ecomContext?.DeliveryAddress?.Coordinate?.Lat.ToString("G20", culture),
                    NumberStyles.Float, culture, out lat) &&
                double.TryParse(_ecomContext?.DeliveryAddress?.Coordinate?.Lon.ToString("G20", culture),
                    NumberStyles.Float, culture, out lon))
            {
                return new Xamarin.Essentials.Location(lat, lon);
            }

            return MoscowCenterLocation;
        }
    }
}
