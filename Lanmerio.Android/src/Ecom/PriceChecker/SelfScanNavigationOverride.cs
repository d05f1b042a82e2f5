/*
 * Takes over navigation when the app moves into a price checker screen from any other screen,
 * replacing the main container's content through the activity's fragment manager.
 */
using System.Collections.Generic;
using AndroidX.Fragment.App;
using Lanmerio.Android.Navigation;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    public class SelfScanNavigationOverride : INavigationOverride
    {
        /// <summary>
        /// Matched by exact runtime type, so subclasses of the listed types are not caught.
        /// </summary>
        public List<System.Type> _typesToOverride = new List<System.Type>()
        {
            typeof(PriceCheckerFragment)
        };

        public bool ShouldOverrideNavigation(
            Fragment currentFragment,
            Fragment destination
        )
        {
            // Only entering a listed type from an unlisted one is overridden; moving between two
            // listed screens, or out of one, uses normal navigation.
            return !_typesToOverride.Contains(currentFragment.GetType()) &&
                   _typesToOverride.Contains(destination.GetType());
        }

        public void Navigate(
            Fragment currentFragment,
            Fragment destination
        )
        {
            // Replaces rather than adds, so the previous fragment's view is removed, and the
            // back-stack entry lets a back press bring it back.
            currentFragment
                .RequireActivity()
                .SupportFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.mainContainer, destination)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
