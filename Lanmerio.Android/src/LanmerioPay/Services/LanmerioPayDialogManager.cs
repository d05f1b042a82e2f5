using System.Threading.Tasks;
using Lanmerio.Android.Common;
using Lanmerio.Common.LanmerioPay.Services;

namespace Lanmerio.Android.LanmerioPay.Services
{
    /// <summary>
    /// Shows the pay service's popups over the current activity.
    /// </summary>
    internal class LanmerioPayDialogManager : ILanmerioPayDialogManager
    {
        public Task OpenLanmerioPayUnavailablePopup() =>
            CurrentActivity.ShowDialog<LanmerioPayUnavailablePopupFragment>()?.Closed ?? Task.CompletedTask;
    }
}
