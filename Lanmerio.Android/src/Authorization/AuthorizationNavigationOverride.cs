/*
 * Decides whether a navigation should be replaced by the authorization flow, and if so shows it as
 * a bottom sheet instead. ShouldOverrideNavigation is checked first, and Navigate runs only when
 * it says yes.
 */
using System;
using System.Collections.Generic;
using AndroidX.Fragment.App;
using Lanmerio.Android.Authorization.Login;
using Google.Android.Material.BottomSheet;
using Java.Lang;

namespace Lanmerio.Android.Authorization
{
    public class AuthorizationNavigationOverride : Navigation.INavigationOverride
    {
        /// <summary>
        /// Compared by exact runtime type, so subclasses of these fragments do not match.
        /// </summary>
        private readonly List<Type> _typesToOverride = new List<Type>
        {
            typeof(RegisterFragment),
            typeof(LoginFragment),
            typeof(AuthOrRegisterFragment)
        };

        public void Navigate(Fragment currentFragment, Fragment destination)
        {
            var activity = currentFragment.Activity;
            // The destination is not used; every overridden navigation opens the same toolbar
            // container, created through the activity's fragment factory.
            var hostFragment = activity.SupportFragmentManager.FragmentFactory
                .Instantiate(activity.ClassLoader, Class.FromType(typeof(ToolbarContainerFragment)).Name) as BottomSheetDialogFragment;
            hostFragment.Show(activity.SupportFragmentManager, nameof(ToolbarContainerFragment));
        }

        public bool ShouldOverrideNavigation(Fragment currentFragment, Fragment destination)
        {
            return _typesToOverride.Contains(destination.GetType());
        }
    }
}
