/*
 * Immutable city record whose equality and hash code depend only on FiasId, so two City objects
 * with the same FiasId but a different name, ecom id or child list count as one key in sets and
 * dictionaries.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Address.Models
{
    public class City
    {
        public bool IsDefault { get; }

        /// <summary>
        /// Идентификатор в ecom
        /// </summary>
        public long EcomId { get; }

        /// <summary>
        /// Фиас
        /// </summary>
        public string FiasId { get; }

        public string Name { get; }

        public List<string> ChildFiasIds { get; }

        public bool IsInLoyalty { get; }

        public City(long ecomId, string fiasId, string name, bool isDefault, List<string> childFiasIds, bool isInloyalty)
        {
            EcomId = ecomId;
            FiasId = fiasId;
            Name = name;
            IsDefault = isDefault;
            ChildFiasIds = childFiasIds;
            IsInLoyalty = isInloyalty;
        }

        /// <summary>
        /// Calls FiasId.GetHashCode directly, so hashing a City built with a null fiasId throws
        /// NullReferenceException.
        /// </summary>
        public override int GetHashCode()
        {
            return FiasId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if(!(obj is City city))
            {
                return false;
            }

            return city.FiasId == FiasId;
        }
    }
}
