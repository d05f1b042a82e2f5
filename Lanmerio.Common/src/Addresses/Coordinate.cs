/*
 * Immutable latitude/longitude pair in single precision, set once by the constructor.
 */
namespace Lanmerio.Common.Addresses
{
    public class Coordinate
    {
        public Coordinate(float lat, float lon)
        {
            Lat = lat;
            Lon = lon;
        }

        public float Lat { get; }
        public float Lon { get; }
    }
}
