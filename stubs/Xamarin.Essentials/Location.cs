// Stand-in for Xamarin.Essentials.Location (the served package only throws off a device for
// most features): a point given by latitude and longitude in degrees.
using System;

namespace Xamarin.Essentials
{
    public class Location
    {
        private const double EarthRadiusKilometers = 6371;

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>
        /// The great-circle distance between the two points on a sphere of the Earth's mean
        /// radius (haversine formula).
        /// </summary>
        public static double CalculateDistance(Location locationStart, Location locationEnd, DistanceUnits units)
        {
            var latitudeStart = ToRadians(locationStart.Latitude);
            var latitudeEnd = ToRadians(locationEnd.Latitude);
            var deltaLatitude = latitudeEnd - latitudeStart;
            var deltaLongitude = ToRadians(locationEnd.Longitude - locationStart.Longitude);

            var a = Math.Pow(Math.Sin(deltaLatitude / 2), 2)
                    + Math.Cos(latitudeStart) * Math.Cos(latitudeEnd) * Math.Pow(Math.Sin(deltaLongitude / 2), 2);
            var kilometers = 2 * EarthRadiusKilometers * Math.Asin(Math.Min(1, Math.Sqrt(a)));

            return units switch
            {
                DistanceUnits.Kilometers => kilometers,
                _ => throw new ArgumentOutOfRangeException(nameof(units))
            };
        }

        private static double ToRadians(double degrees) => degrees * Math.PI / 180;
    }
}
