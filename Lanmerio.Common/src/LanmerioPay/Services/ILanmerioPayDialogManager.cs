using System.Threading.Tasks;

namespace Lanmerio.Common.LanmerioPay.Services
{
    /// <summary>
    /// The platform's Lanmerio Pay dialogs.
    /// </summary>
    public interface ILanmerioPayDialogManager
    {
        /// <summary>
        /// Completes when the popup is closed.
        /// </summary>
        Task OpenLanmerioPayUnavailablePopup();
    }
}
