/*
 * Holds a store's card data: contacts, schedule, coordinates and the services it offers.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Profile.Stores.Models
{
    /// <summary>
    /// A store's details; StoreFormat is its format's name, e.g. "Гипермаркет".
    /// </summary>
    public class FullStoreModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string StoreFormat { get; set; }
        public string Address { get; set; }
        public string Schedule { get; set; }
        public string Description { get; set; }
        public string Phone { get; set; }
        public string PublicTransport { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Starts empty, so a store with no services has an empty list rather than null.
        /// </summary>
        public List<FullStoreServiceModel> Services { get; set; } = new List<FullStoreServiceModel>();
    }
}
