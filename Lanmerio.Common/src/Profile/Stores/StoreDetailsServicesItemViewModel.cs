using Lanmerio.Common.Base;
using Lanmerio.Common.Profile.Stores.Models;

namespace Lanmerio.Common.Profile.Stores
{
    /// <summary>
    /// Модель для ячейки с услугой в гипере
    /// </summary>
    public class StoreDetailsServicesItemViewModel : BaseItemViewModel
    {
        /// <inheritdoc cref="FullStoreServiceModel"/>
        public StoreDetailsServicesItemViewModel(FullStoreServiceModel service)
        {
            // Copied once at construction; later changes to the service model are not reflected.
            NameText = service.Name;
            IconPath = service.Icon;
        }

        /// <summary>
        /// Имя услуги
        /// </summary>
        public string NameText { get; }
        
        /// <summary>
        /// Icon path or address exactly as the service model supplies it.
        /// </summary>
        public string IconPath { get; }
    }
}
