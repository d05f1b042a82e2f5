/*
 * Gets the device position through Xamarin.Essentials and returns a Result instead of throwing.
 * GetLocation first calls GetPermissionAsync, and only a Granted status lets it query Geolocation;
 * any other status becomes NoPermissionError. A null location or any exception is logged as an
 * AppAnalytics.AppCenter event and becomes UnknownError. Permission checks and requests run on the
 * main thread.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace Lanmerio.Common.Addresses
{
    public class LocationProvider : ILocationProvider
    {
        public async Task<Result<Location, DomainError>> GetLocation(
            bool askPermission = true,
            GeolocationAccuracy geolocationAccuracy = GeolocationAccuracy.High,
            TimeSpan? timeout = null)
        {
            var permissionStatus = await GetPermissionAsync(askPermission);

            if (permissionStatus != PermissionStatus.Granted)
            {
                // Any status other than Granted ends here, including the Unknown that
                // GetPermissionAsync returns when the permission call throws.
                return Result.Failure<Location, DomainError>(new NoPermissionError());
            }

            try
            {
                var location = await Task.Run(() =>
                {
                    // When the caller gives no timeout, the request waits up to 30 seconds.
                    var request = new GeolocationRequest
                    {
                        DesiredAccuracy = geolocationAccuracy,
                        Timeout = timeout ?? TimeSpan.FromSeconds(30)
                    };

                    return Geolocation.GetLocationAsync(request);
                });

                if (location != null)
                {
                    // A non-null Location becomes a success through the implicit conversion to
                    // Result.
                    return location;
                }

                AppAnalytics.AppCenter.TrackEvent("Can not define location: null result");
                return Result.Failure<Location, DomainError>(new UnknownError());
            }
            catch (Exception e)
            {
                AppAnalytics.AppCenter.TrackEvent($"Can not define location {e}");
                return Result.Failure<Location, DomainError>(new UnknownError());
            }
        }

        public async Task<PermissionStatus> GetPermissionAsync(bool askPermission)
        {
            try
            {
                // Yield makes the method hand control back to its caller before any permission
                // work starts.
                await Task.Yield();
                var status = await MainThread.InvokeOnMainThreadAsync(() => CheckStatusAsync<LocationWhenInUse>());
                // The permission dialog appears only when the permission is not yet granted and
                // the caller allows asking; otherwise the checked status is returned as it is.
                if (status != PermissionStatus.Granted && askPermission)
                {
                    status = await MainThread.InvokeOnMainThreadAsync(() => RequestAsync<LocationWhenInUse>());
                }

                return status;
            }
            catch (Exception e)
            {
                AppAnalytics.AppCenter.TrackEvent($"Can not request location permission {e}");
                return PermissionStatus.Unknown;
            }
        }
    }
}
