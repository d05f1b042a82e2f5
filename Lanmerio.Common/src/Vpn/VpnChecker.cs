using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Vpn
{
    /// <summary>
    /// A config request that failed as through a VPN (timeouts and most Forbidden answers become
    /// DisableVpnError) shows the VPN screen with its default message.
    /// </summary>
    public class VpnChecker : IVpnChecker
    {
        private readonly IInfoMessageService _infoMessageService;

        public VpnChecker(IInfoMessageService infoMessageService)
        {
            _infoMessageService = infoMessageService;
        }

        public void CheckAppConfigResultAndShowVpnScreen(Result<AppConfig, DomainError> result)
        {
            if (result.IsFailure && result.Error is DisableVpnError)
            {
                _infoMessageService.ShowVpnScreen(new VpnViewModel.Parameter());
            }
        }
    }
}
