using System.Threading.Tasks;

namespace Lanmerio.Common.Maintenance
{
    public interface IMaintenanceManager
    {
        /// <summary>
        /// True while the app must stay blocked.
        /// </summary>
        Task<bool> CheckMaintenance();
    }
}
