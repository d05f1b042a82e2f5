using Lanmerio.Common.Profile.Stores.Models;

namespace Lanmerio.Common.Profile.Stores.Services
{
    /// <summary>
    /// The store list's shared filter, edited by the filter screens.
    /// </summary>
    public interface IFullStoreFilterService
    {
        FullStoreFilterModel Filter { get; }

        /// <summary>
        /// True while the selected services differ from the applied ones.
        /// </summary>
        bool IsServicesChanged { get; }

        void SetRegion(int regionId, string regionName);

        void SetStoreType(StoreType storeType);

        void SetService(bool isChecked, int serviceId);

        /// <summary>
        /// Takes the edits as the applied filter; save marks the filter as saved by the user.
        /// </summary>
        void Apply(bool save);

        void ClearServices();

        /// <summary>
        /// Puts back the applied services, dropping unapplied edits.
        /// </summary>
        void ReloadServices();

        void ClearAll();
    }
}
