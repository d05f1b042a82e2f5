/*
 * Logout, and a request to log out after a token failure.
 */
namespace Lanmerio.Common.Common
{
    public interface ILogoutService
    {
        void Logout();

        void RequestForLogoutDueTokenFailure();
    }
}
