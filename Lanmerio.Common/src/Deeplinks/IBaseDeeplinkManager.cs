/*
 * Resolves a Deeplink asynchronously through its single ResolveDeeplink member.
 */
using System.Threading.Tasks;

namespace Lanmerio.Common.Deeplinks
{
    public interface IBaseDeeplinkManager
    {
        Task ResolveDeeplink(Deeplink deeplink);
    }
}
