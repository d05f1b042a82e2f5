using AndroidX.Fragment.App;
using Lanmerio.Android.Navigation;

namespace Lanmerio.Android.Profile.SocialStatus
{
    /// <summary>
    /// The parts hold no screen this override redirects, so it never takes over navigation.
    /// </summary>
    internal class SocialStatusNavigationOverride : INavigationOverride
    {
        public bool ShouldOverrideNavigation(Fragment currentFragment, Fragment destination) => false;

        public void Navigate(Fragment currentFragment, Fragment destination)
        {
        }
    }
}
