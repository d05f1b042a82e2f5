using System.Linq;
using AndroidX.Fragment.App;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Hosts a container per tab of the bottom navigation; the visible one is the current tab.
    /// </summary>
    public class BottomNavigationHostFragment : Fragment
    {
        public ContainerFragment? GetContainer() =>
            ChildFragmentManager.Fragments.OfType<ContainerFragment>().FirstOrDefault(f => !f.IsHidden);
    }
}
