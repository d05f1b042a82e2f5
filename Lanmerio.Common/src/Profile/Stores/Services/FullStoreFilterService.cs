/*
 * Holds the single filter object that the store list edits and StoreRepository reads on every
 * search, plus a copy of the service ids taken at the last Apply. Screens change region, type and
 * services in place. Apply snapshots the services, ReloadServices puts that snapshot back, and
 * ClearAll starts over with a fresh filter.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Profile.Stores.Models;

namespace Lanmerio.Common.Profile.Stores.Services
{
    /// <summary>
    /// The store list's shared filter: the edits the filter screens make, and the services last
    /// applied, which the edits can be put back to.
    /// </summary>
    public class FullStoreFilterService : IFullStoreFilterService
    {
        private List<int> _appliedServiceIds = new List<int>();

        public FullStoreFilterModel Filter { get; private set; } = new FullStoreFilterModel();

        /// <summary>
        /// Compares as sets, so order and repeats are ignored: edited 7,3 against applied 3,7
        /// counts as unchanged.
        /// </summary>
        public bool IsServicesChanged => !new HashSet<int>(Filter.ServiceIds).SetEquals(_appliedServiceIds);

        public void SetRegion(int regionId, string regionName)
        {
            Filter.RegionId = regionId;
            Filter.RegionName = regionName ?? string.Empty;
        }

        public void SetStoreType(StoreType storeType) => Filter.StoreType = storeType;

        public void SetService(bool isChecked, int serviceId)
        {
            // Removing first keeps each id at most once. Checking an id that is already present
            // moves it to the end.
            Filter.ServiceIds.Remove(serviceId);
            if (isChecked)
            {
                Filter.ServiceIds.Add(serviceId);
            }
        }

        public void Apply(bool save)
        {
            // A copy, so later edits to Filter.ServiceIds leave the applied set unchanged.
            _appliedServiceIds = Filter.ServiceIds.ToList();
            Filter.IsSaved = save;
        }

        public void ClearServices() => Filter.ServiceIds.Clear();

        /// <summary>
        /// Copies the snapshot again, so editing after a reload never changes the snapshot itself.
        /// </summary>
        public void ReloadServices() => Filter.ServiceIds = _appliedServiceIds.ToList();

        public void ClearAll()
        {
            // Replaces the whole object, so any reference to the old Filter kept elsewhere no
            // longer follows changes.
            Filter = new FullStoreFilterModel();
            _appliedServiceIds = new List<int>();
        }
    }
}
