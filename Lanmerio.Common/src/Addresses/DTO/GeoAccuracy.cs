/*
 * Coordinate precision read from qc_geo, ordered from Direct at 0 to Unknown at 5.
 */
namespace Lanmerio.Common.Addresses.DTO
{
    public enum GeoAccuracy
    {
        Direct = 0,
        House = 1,
        Street = 2,
        Settlement = 3,
        City = 4,
        Unknown = 5,
    }
}
