using AndroidX.Fragment.App;
using Lanmerio.Android.Navigation;

namespace Lanmerio.Android.NewYearGame
{
    /// <summary>
    /// The game never needs navigation redirected: it closes itself before a link it hands off
    /// opens elsewhere (NewYearGameFragment), so this override never takes over navigation.
    /// </summary>
    internal class GameNavigationOverride : INavigationOverride
    {
        public bool ShouldOverrideNavigation(Fragment currentFragment, Fragment destination) => false;

        public void Navigate(Fragment currentFragment, Fragment destination)
        {
        }
    }
}
