/*
 * Delivery address model. The location and administrative fields are fixed at construction. House
 * and the apartment-level details stay writable for later editing. IsValid decides whether the
 * address is precise enough to use.
 */
using System;
using Lanmerio.Common.Addresses.DTO;

namespace Lanmerio.Common.Addresses
{
    public class DeliveryAddress
    {
        /// <summary>
        /// These details start as empty strings rather than null. Callers that never set them, such
        /// as AddressMapper.ToAddress, still get non-null values.
        /// </summary>
        public string Flat { get; set; } = "";

        public string Floor { get; set; } = "";

        public string Porch { get; set; } = "";

        public string Comment { get; set; } = "";

        public string Intercom { get; set; } = "";

        

        /// <summary>
        /// Stores each argument as given, with no checks. Null strings and null coordinates are
        /// accepted.
        /// </summary>
        public DeliveryAddress(
            string addressLine,
            string house,
            Coordinate coordinate,
            string countryCode,
            string postIndex,
            string region,
            Guid regionGuid,
            string area,
            string areaGuid,
            string city,
            Guid? cityGuid,
            string block,
            string street,
            Guid? houseFiasId,
            GeoAccuracy? geoAccuracy,
            FiasLevel? fiasLevel,
            string settlementWithType)
        {
            AddressLine = addressLine;
            House = house;
            Coordinate = coordinate;
            CountryCode = countryCode;
            PostIndex = postIndex;
            Region = region;
            RegionGuid = regionGuid;
            Area = area;
            AreaGuid = areaGuid;
            City = city;
            CityGuid = cityGuid;
            Block = block;
            Street = street;
            HouseFiasId = houseFiasId;
            GeoAccuracy = geoAccuracy;
            FiasLevel = fiasLevel;
            SettlementWithType = settlementWithType;

        }
        public string AddressLine { get;}

        /// <summary>
        /// Settable, unlike the other location fields, so a house can be filled in after
        /// construction. IsValid depends on it.
        /// </summary>
        public string House { get; set; }

        public Coordinate Coordinate { get; }

        public string CountryCode { get; }

        public string PostIndex { get; } 
        public string Region { get; } 
        public Guid RegionGuid { get; }
        public string Area { get; }
        public string AreaGuid { get; }
        public string City { get; }
        public Guid? CityGuid { get; }
        public string Block { get; }
        public string Street { get; }
        public string SettlementWithType { get; }
        public Guid? HouseFiasId { get; }
        public GeoAccuracy? GeoAccuracy { get; }
        public FiasLevel? FiasLevel { get; }
        
        /// <summary>
        /// Requires a non-null House. It then passes if HouseFiasId is present, or if GeoAccuracy
        /// is Direct, House or null. For example, House "12" with no HouseFiasId and any other
        /// GeoAccuracy value gives false. A null House always gives false.
        /// </summary>
        public bool IsValid => House != null && (!(HouseFiasId == null) || GeoAccuracy == DTO.GeoAccuracy.Direct || GeoAccuracy == DTO.GeoAccuracy.House || GeoAccuracy == null);
    }
}
