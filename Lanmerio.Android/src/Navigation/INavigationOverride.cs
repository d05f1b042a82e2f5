/*
 * Lets a hook decide whether to take over the navigation from one fragment to another, and then
 * perform it.
 */
using AndroidX.Fragment.App;

namespace Lanmerio.Android.Navigation
{
    public interface INavigationOverride
    {
        bool ShouldOverrideNavigation(Fragment currentFragment, Fragment destination);
        
        void Navigate(Fragment currentFragment, Fragment destination);
    }
}
