/*
 * Turns a SuggestionDto into a DeliveryAddress. It copies the structured address fields and builds
 * a coordinate only when both latitude and longitude are present.
 */
using Lanmerio.Common.Addresses.DTO;

namespace Lanmerio.Common.Addresses
{
    public static class SuggestionMapper
    {
        public static DeliveryAddress ToAddress(this SuggestionDto dto)
        {
            // The country code is always "RU" and the post index is left null. The area id is
            // passed as text, while the region and city ids stay Guids.
            return new DeliveryAddress(
                addressLine: dto.AddressLine,
                house: dto.Address.House,
                coordinate: ExtractCoordinates(dto),
                countryCode: "RU",
                postIndex: null,
                region: dto.Address.Region,
                regionGuid: dto.Address.RegionFiasId,
                area: dto.Address.Area,
                areaGuid: dto.Address.AreaFiasId.ToString(),
                city: dto.Address.City,
                cityGuid: dto.Address.CityFiasId,
                block: dto.Address.Block,
                street: dto.Address.Street,
                houseFiasId: dto.Address.HouseFiasId,
                geoAccuracy: dto.Address.GeoAccuracy,
                fiasLevel: dto.Address.FiasLevel,
                settlementWithType: dto.Address.SettlementWithType
            );
        }

        private static Coordinate ExtractCoordinates(SuggestionDto dto)
        {
            var lat = dto.Address.GeoLat;
            var lon = dto.Address.GeoLon;

            // For example, GeoLat 55.7 with GeoLon null gives a null coordinate, never a partial
            // one.
            return lat.HasValue && lon.HasValue
                ? new Coordinate(lat.Value, lon.Value)
                : null;
        }
    }
}
