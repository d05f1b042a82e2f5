using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Vpn
{
    public interface IVpnChecker
    {
        /// <summary>
        /// Shows the VPN screen when the app config request failed because of a VPN.
        /// </summary>
        void CheckAppConfigResultAndShowVpnScreen(Result<AppConfig, DomainError> result);
    }
}
