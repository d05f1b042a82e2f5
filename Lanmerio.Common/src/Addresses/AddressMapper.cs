/*
 * Converts between the delivery-side DeliveryAddress and the user-profile UserAddress. Coordinates
 * are written as text and parsed back into floats. ToAddress rejects profiles lacking an address
 * string or region, and fills fields UserAddress does not carry with fixed values.
 */
using System.Globalization;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.PersonalCabinet.DTO;

namespace Lanmerio.Common.Addresses
{
    public static class AddressMapper
    {
        /// <summary>
        /// A missing CityGuid becomes Guid.Empty. A missing Coordinate gives empty GeoLat and
        /// GeoLon. Invariant formatting keeps a dot separator, so 55.75 is written as "55.75" in
        /// any culture.
        /// </summary>
        public static UserAddress ToUserAddress(this DeliveryAddress deliveryAddress)
        {
            return new UserAddress
            {
                AddressString = deliveryAddress.AddressLine,
                House = deliveryAddress.House,
                Area = deliveryAddress.Area,
                AreaGuid = deliveryAddress.AreaGuid,
                Block = deliveryAddress.Block,
                City = deliveryAddress.City,
                CityGuid = deliveryAddress.CityGuid ?? System.Guid.Empty,
                CountryCode = deliveryAddress.CountryCode,
                GeoLat = deliveryAddress.Coordinate?.Lat.ToString(CultureInfo.InvariantCulture) ?? "",
                GeoLon = deliveryAddress.Coordinate?.Lon.ToString(CultureInfo.InvariantCulture) ?? "",
                PostIndex = deliveryAddress.PostIndex,
                Region = deliveryAddress.Region,
                RegionGuid = deliveryAddress.RegionGuid,
                Street = deliveryAddress.Street,
                Flat = deliveryAddress.Flat,
                Floor = deliveryAddress.Floor,
                Porch = deliveryAddress.Porch,
                Intercom = deliveryAddress.Intercom,
                Comment = deliveryAddress.Comment,
                SettlementWithType = deliveryAddress.SettlementWithType
            };
        }

        /// <summary>
        /// Returns null when the address, its AddressString or its Region is null.
        /// </summary>
        public static DeliveryAddress ToAddress(this UserAddress address)
        {
            if (address?.AddressString == null || address?.Region == null)
            {
                return null;
            }

            // Both values must contain a comma for current-culture parsing to be used. Under a
            // culture with a comma separator, "55,75" then parses to 55.75. Under invariant
            // parsing with NumberStyles.Float, "55,75" fails, because thousands separators are not
            // allowed.
            var culture = address.GeoLat?.Contains(",") == true && address.GeoLon?.Contains(",") == true
                ? CultureInfo.CurrentCulture
                : CultureInfo.InvariantCulture;

            Coordinate coordinate = null;

            // If either value fails to parse, coordinate stays null and no partial coordinate is
            // kept.
            if (float.TryParse(address.GeoLat, NumberStyles.Float, culture, out var lat) &&
                float.TryParse(address.GeoLon, NumberStyles.Float, culture, out var lon))
            {
                coordinate = new Coordinate(lat, lon);
            }
            
            // Flat, Floor, Porch, Intercom and Comment are not passed, so they keep their empty
            // defaults. CountryCode falls back to "RU". GeoAccuracy.Direct makes IsValid depend
            // only on House being non-null.
            return new DeliveryAddress(
                address.AddressString,
                address.House,
                coordinate,
                address.CountryCode ?? "RU",
                address.PostIndex,
                address.Region,
                address.RegionGuid,
                address.Area,
                address.AreaGuid,
                address.City,
                address.CityGuid,
                address.Block,
                address.Street,
                houseFiasId: null,
                geoAccuracy: DTO.GeoAccuracy.Direct,
                fiasLevel: DTO.FiasLevel.Street,
                settlementWithType: address.SettlementWithType);
        }
    }
}
