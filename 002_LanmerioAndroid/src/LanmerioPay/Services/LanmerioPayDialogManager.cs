using System.Threading.Tasks;
using Lanmerio.Common.LanmerioPay.Services;

namespace Lanmerio.Android.LanmerioPay.Services
{
    /// <summary>
    /// The parts hold no page for the unavailable popup, so there is nothing to open.
    /// </summary>
    internal class LanmerioPayDialogManager : ILanmerioPayDialogManager
    {
        public Task OpenLanmerioPayUnavailablePopup() => Task.CompletedTask;
    }
}
