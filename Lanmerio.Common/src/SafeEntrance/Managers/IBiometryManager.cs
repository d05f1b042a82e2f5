using System.Threading.Tasks;
using Lanmerio.Common.SafeEntrance.Enums;

namespace Lanmerio.Common.SafeEntrance.Managers
{
    public interface IBiometryManager
    {
        BiometryTypes CanAuthenticate();

        /// <summary>
        /// Shows the system prompt; true when the user was recognised.
        /// </summary>
        Task<bool> AuthenticateAsync();

        void OpenBiometrySettings();
    }
}
