/*
 * Resolves a deeplink asynchronously in the context of a given fragment.
 */
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using Lanmerio.Common.Deeplinks;

namespace Lanmerio.Android.Deeplinks
{
    public interface IDeeplinkManager
    {
        Task ResolveDeeplink(Fragment fragment, Deeplink deeplink);
    }

}
