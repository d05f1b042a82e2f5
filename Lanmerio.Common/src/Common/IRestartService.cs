/*
 * Contract with a single call that restarts the application.
 */
namespace Lanmerio.Common.Common
{
    public interface IRestartService
    {
        void Restart();
    }
}
