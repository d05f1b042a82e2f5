/*
 * Contract for reading the device position: GetLocation yields either a Location or a DomainError,
 * and GetPermissionAsync reports the location permission status, requesting it when asked to.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;

namespace Lanmerio.Common.Addresses
{
    public interface ILocationProvider
    {
        Task<Result<Location, DomainError>> GetLocation(
            bool askPermission = true,
            GeolocationAccuracy geolocationAccuracy = GeolocationAccuracy.High,
            TimeSpan? timeout = null);

        Task<PermissionStatus> GetPermissionAsync(bool askPermission = true);
    }
}
